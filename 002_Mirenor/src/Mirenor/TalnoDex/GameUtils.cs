/*
 * These are static helpers. They read image files into textures and write textures out as PNG.
 * They pass bundle asset loads and unloads straight to PTResourceManager. They also render one or
 * more cameras into a temporary off-screen target to take a screenshot. The textures these helpers
 * create are new objects that the caller owns.
 */
using System;
using System.IO;
using UnityEngine;
using RalviTor.AssetBundles;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Texture files, bundle assets through PTResourceManager, and screen captures.
    /// </summary>
    public static class GameUtils
    {
        /// <summary>
        /// Null when the file is missing or is no image.
        /// </summary>
        public static Texture2D LoadTextureFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            // The 2x2 size is only a starting size, because LoadImage resizes the texture to the
            // decoded image.
            Texture2D texture = new Texture2D(2, 2);
            if (!texture.LoadImage(File.ReadAllBytes(path)))
            {
                // A failed decode leaves an unused texture object behind, so it is destroyed here
                // rather than left in memory.
                UnityEngine.Object.Destroy(texture);
                return null;
            }
            return texture;
        }

        /// <summary>
        /// Writes the texture as PNG, creating the folder if needed.
        /// </summary>
        public static void SaveTextureToFile(Texture2D texture, string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllBytes(path, texture.EncodeToPNG());
        }

        public static T LoadAsset<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
        {
            return PTResourceManager.Instance.LoadAsset<T>(assetBundleName, assetName);
        }

        public static void LoadAssetAsync<T>(string assetBundleName, string assetName, Action<bool, T> callback) where T : UnityEngine.Object
        {
            PTResourceManager.Instance.LoadAssetAsync<T>(assetBundleName, assetName, callback);
        }

        public static void UnLoadAssetBundle(string assetBundleName, bool force)
        {
            PTResourceManager.UnloadAssetBundle(assetBundleName, force);
        }

        /// <summary>
        /// Renders the cameras in order into one target of the rect's size and reads it back.
        /// </summary>
        public static Texture2D CaptureCamera(Rect rect, params Camera[] cameras)
        {
            // The cast drops fractions: a 720.6 x 1280.4 rect gives a 720 x 1280 target and shot.
            int width = (int)rect.width;
            int height = (int)rect.height;
            // The 24-bit depth buffer lets cameras that depth-test draw correctly into the shared
            // target.
            RenderTexture target = new RenderTexture(width, height, 24);
            foreach (Camera camera in cameras)
            {
                // A null entry is skipped, so one missing camera does not stop the others from
                // being captured.
                if (camera == null)
                {
                    continue;
                }
                // Each camera's own target is saved and put back after its render, so its normal
                // drawing is unchanged by the capture.
                RenderTexture old = camera.targetTexture;
                camera.targetTexture = target;
                camera.Render();
                camera.targetTexture = old;
            }
            // ReadPixels reads from RenderTexture.active, so the target is made active for the
            // read and the previous active texture is restored afterwards.
            RenderTexture active = RenderTexture.active;
            RenderTexture.active = target;
            Texture2D shot = new Texture2D(width, height, TextureFormat.RGB24, false);
            shot.ReadPixels(rect, 0, 0);
            // Apply uploads the copied pixels so the texture can be drawn; the shot is RGB24, with
            // no alpha and no mipmaps.
            shot.Apply();
            RenderTexture.active = active;
            // The render target is only needed for the read and is destroyed here; only the
            // returned texture remains.
            UnityEngine.Object.Destroy(target);
            return shot;
        }
    }
}
