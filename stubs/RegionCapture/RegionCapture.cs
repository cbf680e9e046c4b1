// Stand-in for the Region Capture asset: the component that follows an image target's region in
// the camera view, and the camera that renders that region into textures. While the tracked page
// is inside the region, each frame is captured into the textures and the app is told so (event
// 500002, MsgProtocal.UV_CaptureSuccess, with 1: take the board's capture), as the asset does in
// the app. No drawing: the textures are blank placeholders of the capture size.
using UnityEngine;

public class Region_Capture : MonoBehaviour
{
    public bool MaskVisible;
    public GameObject ImageTarget;

    // The target's region counts as in view while a target object is set and active.
    public bool MarkerUVIsIN
    {
        get { return ImageTarget != null && ImageTarget.activeInHierarchy; }
    }

    public void SetImageTargetObj(GameObject imageTarget, Rect clipRegion)
    {
        ImageTarget = imageTarget;
    }

    void LateUpdate()
    {
        if (MarkerUVIsIN)
            Mirenor.TalnoDex.GlobalEvent.Instance.Dispatch(500002, 1);
    }
}

public class RenderTextureCamera : MonoBehaviour
{
    public int TextureResolution = 512;
    Texture2D tempTex;
    Texture2D modelTex;

    public Texture2D TempTexForSwitchRotation
    {
        get { return tempTex ?? (tempTex = new Texture2D(TextureResolution, TextureResolution)); }
    }

    public Texture2D ModelTexture
    {
        get { return modelTex ?? (modelTex = new Texture2D(TextureResolution, TextureResolution)); }
    }
}
