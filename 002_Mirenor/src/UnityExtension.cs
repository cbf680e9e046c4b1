/*
 * Extension and helper methods for Unity transforms, downward raycasts, bounds, unscaled animation
 * playback and UI rectangles. The bounds helpers work together: GetCorners lists the eight corners
 * of a box, and TransformBounds and InverseTransformBounds map each corner into another space and
 * grow an axis-aligned box around them.
 */
using System;
using System.Collections;
using UnityEngine;

public static class UnityExtension
{
    public static RectTransform rectTransform(this Transform target)
    {
        // The as cast gives null when the transform is not a RectTransform.
        return target as RectTransform;
    }

    public static void SetLayerRecursively(this GameObject go, int newLayer)
    {
        if (null == go)
            return;

        go.layer = newLayer;

        // Depth-first: every descendant gets the layer, not only direct children.
        foreach (Transform child in go.transform)
        {
            if (null == child)
                continue;
            child.gameObject.SetLayerRecursively(newLayer);
        }
    }

    public static Transform FindChildRecursively(this Transform target, string name)
    {
        // Pre-order search: the target itself is checked first, and the first match in depth-first
        // order is returned; null when none matches.
        if (target.name == name)
            return target;

        foreach (Transform child in target)
        {
            var result = child.FindChildRecursively(name);
            if (result != null)
                return result;
        }

        return null;
    }

    public static bool IsGround(this Rigidbody go, int layermask)
    {
        RaycastHit hitInfo;
        // layermask is used as a bit mask here, unlike FloorPoint, which takes a layer index.
        var result = Physics.Raycast(go.transform.position, -Vector3.up, out hitInfo, 10f, layermask);
        if (result &&
            hitInfo.distance < 0.2f)
        {
            return true;
        }
        return false;
    }

    public static Vector3 FloorPoint(this Vector3 pos, int floorLayer)
    {
        RaycastHit hitInfo;
        // The layer index becomes a one-bit mask; without a hit within 1000 units, pos is returned
        // unchanged.
        if (Physics.Raycast(pos, -Vector3.up, out hitInfo, 1000, 1 << floorLayer))
        {
            return hitInfo.point;
        }

        return pos;
    }

    public static bool Approximately(this Vector3 vec1, Vector3 vec2, bool ignoreY = false)
    {
        if (ignoreY)
            return Mathf.Approximately(vec1.x, vec2.x) && Mathf.Approximately(vec1.z, vec2.z);
        else
            return Mathf.Approximately(vec1.x, vec2.x) && Mathf.Approximately(vec1.y, vec2.y) && Mathf.Approximately(vec1.z, vec2.z);
    }

    public static Material GetMaterial(this Renderer render)
    {
        // sharedMaterial is the asset shared by all renderers using it, so edits reach all of
        // them.
        return render.sharedMaterial;
    }

    public static Bounds TransformBounds(this Transform self, Bounds bounds)
    {
        var center = self.TransformPoint(bounds.center);

        var points = bounds.GetCorners();

        // Starts as a zero-size box at the mapped center and grows to hold every mapped corner; a
        // rotated space gives a larger box, e.g. a unit cube turned 45° about y spans about 1.41
        // in x.
        var result = new Bounds(center, Vector3.zero);
        foreach (var point in points)
        {
            result.Encapsulate(self.TransformPoint(point));
        }

        return result;
    }

    public static Bounds InverseTransformBounds(this Transform self, Bounds bounds)
    {
        var center = self.InverseTransformPoint(bounds.center);

        var points = bounds.GetCorners();

        var result = new Bounds(center, Vector3.zero);
        foreach (var point in points)
        {
            result.Encapsulate(self.InverseTransformPoint(point));
        }
        return result;
    }

    public static Vector3[] GetCorners(this Bounds obj)
    {
        Vector3[] res = new Vector3[8];
        int cornerPointer = 0;
        // x, y and z each take -1 then +1, so index = 4·x bit + 2·y bit + z bit: res[0] is the min
        // corner and res[7] the max corner.
        for (int x = -1; x <= 1; x += 2)
        {
            for (int y = -1; y <= 1; y += 2)
            {
                for (int z = -1; z <= 1; z += 2)
                {
                    res[cornerPointer] = obj.center
                        + new Vector3(x * obj.extents.x, y * obj.extents.y, z * obj.extents.z);
                    ++cornerPointer;
                }
            }
        }
        return res;
    }

    public static IEnumerator PlayIgnoreTimescale(this Animation anim, string animName, Action onComplete)
    {
        var state = anim[animName];
        var isPlaying = true;
        var progressTime = 0f;

        anim.Play(animName);
        // Real time is used instead of Time.deltaTime so the clip advances even when timeScale is
        // 0.
        var lastFrameTime = Time.realtimeSinceStartup;

        while (isPlaying)
        {
            var currentFrameTime = Time.realtimeSinceStartup;
            var deltaTime = currentFrameTime - lastFrameTime;
            lastFrameTime = currentFrameTime;

            progressTime += deltaTime;
            // Time is set by hand and Sample applies it; on the last frame normalizedTime can pass
            // 1.
            state.normalizedTime = progressTime / state.length;
            anim.Sample();

            if (progressTime >= state.length)
            {
                // Looping clips restart from 0 and never leave the loop, so onComplete only runs
                // for non-looping clips.
                if (state.wrapMode != WrapMode.Loop)
                    isPlaying = false;
                else
                    progressTime = 0f;
            }

            yield return new WaitForEndOfFrame();
        }

        if (onComplete != null)
            onComplete();
    }

    public static Vector2 RectTransformUtility_ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam)
    {
        Vector2 localPoint;
        // The success flag is dropped, so the returned point is used even when the conversion
        // fails.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out localPoint);
        return localPoint;
    }

    public static RaycastHit GetRaycastHit(Ray ray, float maxDistance, int layerMask)
    {
        RaycastHit hitInfo;
        // When nothing is hit, the default RaycastHit comes back with a null collider.
        Physics.Raycast(ray, out hitInfo, maxDistance, layerMask);
        return hitInfo;
    }

    public static Rect GetScreenRect(this RectTransform rectTransform, Canvas canvas)
    {
        var corners = new Vector3[4];
        var screenCorners = new Vector3[2];
        rectTransform.GetWorldCorners(corners);

        Camera cam = null;
        // Overlay canvases keep cam null, which WorldToScreenPoint treats as screen space.
        if (canvas.renderMode == RenderMode.ScreenSpaceCamera || canvas.renderMode == RenderMode.WorldSpace)
            cam = canvas.worldCamera;

        screenCorners[0] = RectTransformUtility.WorldToScreenPoint(cam, corners[0]);
        // GetWorldCorners orders corners from bottom-left clockwise, so corners[0] and corners[2]
        // are opposite and give origin and size.
        screenCorners[1] = RectTransformUtility.WorldToScreenPoint(cam, corners[2]);

        return new Rect(screenCorners[0], screenCorners[1] - screenCorners[0]);
    }
}
