/*
 * Lazily created singleton holding the cameras to capture. Registering rejects duplicates, and the
 * Cameras property removes null or destroyed entries before returning a copied array.
 */
using System.Collections.Generic;
using RalviTor.Core;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// 自定义需要截图的相机管理类
    /// </summary>
    public class CustomCaptureCameraManager
    {
        private static CustomCaptureCameraManager minstance = null;

        public static CustomCaptureCameraManager instance
        {
            get
            {
                if (minstance == null)
                    minstance = new CustomCaptureCameraManager();
                return minstance;
            }
        }

        List<Camera> cameras = new List<Camera>();

        public bool RegisterCamera(Camera camera)
        {
            //check for refresh
            foreach (Camera c in cameras)
            {
                // A camera already in the list makes registration return false, and the list stays
                // unchanged.
                if (c == camera)
                    return false;
            }

            cameras.Add(camera);

            return true;
        }

        public bool UnRegisterCamera(Camera camera)
        {
            foreach (Camera c in cameras)
            {
                if (c == camera)
                {
                    // Returning right after Remove avoids continuing the foreach over a list that
                    // has just changed.
                    cameras.Remove(c);
                    return true;
                }
            }
            return false;
        }

        public void UnRegisterAllCamera()
        {
            cameras.Clear();
        }

        private void ClearNullCamera()
        {
            // Walks backward so RemoveAt does not shift entries not yet checked; Unity's == null
            // comparison is also true for destroyed cameras.
            for (int i = cameras.Count; i > 0; i--)
            {
                if (cameras[i - 1] == null)
                {
                    cameras.RemoveAt(i - 1);
                }
            }
        }

        public Camera[] Cameras
        {
            get
            {
                ClearNullCamera();
                return cameras.ToArray();
            }
        }
    }
}
