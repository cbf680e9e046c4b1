/*
 * Keeps a material's _MinX, _MinY, _MaxX and _MaxY in step with where a RectTransform sits on
 * screen, as fractions of the screen size. OnEnable takes the first rect and pushes it; LateUpdate
 * recomputes it each frame and pushes again only when an edge has moved.
 */
using UnityEngine;

public class AlphaMaskRectMaskHandler : MonoBehaviour
{
    public Material material;
    public RectTransform rectTransform;
    private Canvas canvas;

    //The rect for effect Canculation
    private Rect rect;

    private void OnEnable()
    {
        canvas = GetComponentInParent<Canvas>();
        rect = UnityExtension.GetScreenRect(rectTransform, canvas);
        UpdateMaterial();
    }

    private void LateUpdate()
    {
        Rect newRect = UnityExtension.GetScreenRect(rectTransform, canvas);

        if (Mathf.Approximately(newRect.xMin, rect.xMin) &&
           Mathf.Approximately(newRect.yMin, rect.yMin) &&
           Mathf.Approximately(newRect.xMax, rect.xMax) &&
           Mathf.Approximately(newRect.yMax, rect.yMax))
        {
           return;
        }

        rect = newRect;
        UpdateMaterial();
    }

    private void UpdateMaterial()
    {
        // Dividing by the screen size turns pixels into 0–1 values; for example xMin 270 on a
        // 1080-wide screen gives _MinX 0.25.
        material.SetFloat("_MinX", rect.xMin / Screen.width);
        material.SetFloat("_MinY", rect.yMin / Screen.height);
        material.SetFloat("_MaxX", rect.xMax / Screen.width);
        material.SetFloat("_MaxY", rect.yMax / Screen.height);
    }
}
