/*
 * Keeps the most recent UV texture from the region capture object and controls that object. A
 * capture-success event, received only while this component is enabled, picks one of two textures
 * from the RenderTextureCamera on _regionCaptureObj. SetImageTarget clears the texture and passes
 * a new target and clip region to Region_Capture. Both components are fetched from
 * _regionCaptureObj on first use and cached.
 */
using UnityEngine;
using Mirenor.TalnoDex;

public class UVCaptureHandler : MonoBehaviour
{
    [SerializeField]
    public GameObject _regionCaptureObj; //紫色框物体

    private Texture2D uvTexture; //获取的纹理
    private Region_Capture _regionCapture; //纹理使用控件
    public Region_Capture RegionCapture
    {
        get
        {
            if (_regionCapture == null)
            {
                _regionCapture = _regionCaptureObj.GetComponent<Region_Capture>();
            }
            return _regionCapture;
        }
    }


    public bool MarkerUVIsIN
    {
        get
        {
            return RegionCapture.MarkerUVIsIN;
        }
    }

    private RenderTextureCamera _renderTextureCamera;
    private RenderTextureCamera GetRenderTextureCamera
    {
        get
        {
            if (_renderTextureCamera == null)
            {
                _renderTextureCamera = _regionCaptureObj.GetComponent<RenderTextureCamera>();
            }
            return _renderTextureCamera;
        }
    }


    public bool MaskVisible
    {
        get { return RegionCapture.MaskVisible; }
        set { RegionCapture.MaskVisible = value; }
    }


    public void SetRegionCaptureActive(bool active)
    {
        if (_regionCaptureObj != null)
        {
            _regionCaptureObj.SetActive(active);
        }
    }

    void OnEnable()
    {
        Mirenor.TalnoDex.GlobalEvent.Instance.AddListener((Mirenor.TalnoDex.EventKey)MsgProtocal.UV_CaptureSuccess, ChangeTexture, Mirenor.TalnoDex.EPriority.Low);
    }

    void OnDisable()
    {
        Mirenor.TalnoDex.GlobalEvent.Instance.RemoveListener((Mirenor.TalnoDex.EventKey)MsgProtocal.UV_CaptureSuccess, ChangeTexture);
    }

    /// <summary>
    /// A new target clears the old texture, so GetUVTexture returns null until the next capture
    /// event. A null target turns the region object off. In both cases the target is passed on to
    /// Region_Capture.
    /// </summary>
    public void SetImageTarget(GameObject obj, Rect clipRegion)
    {
        if (obj != null)
        {   
            uvTexture = null;
            if (_regionCaptureObj != null)
            {
                _regionCaptureObj.SetActive(true);
            }
            RegionCapture.SetImageTargetObj(obj, clipRegion);
        }
        else
        {
            if (_regionCaptureObj != null)
            {
                _regionCaptureObj.SetActive(false);
            }
            RegionCapture.SetImageTargetObj(obj, clipRegion);
        }
    }

    void ChangeTexture(object obj)
    {
        // The payload must be a boxed int, or the cast throws. Values other than 1 and 2 keep the
        // current texture.
        int param = (int)obj;

        switch (param)
        {
            case 1:  // 以板子为准
                uvTexture = GetRenderTextureCamera.TempTexForSwitchRotation;
                break;
            case 2:  // 以模型为准
                uvTexture = GetRenderTextureCamera.ModelTexture;
                break;
        }
    }

    public Texture2D GetUVTexture()
    {
        return uvTexture;
    }

    /// <summary>
    /// Returns the same texture as GetUVTexture.
    /// </summary>
    [System.Obsolete("please use GetUVTexture()")]
    public Texture2D GetTempTexture()
    {
        return uvTexture;
    }

    [System.Obsolete("please use GetUVTexture()")]
    public Texture2D GetTexture()
    {
        return uvTexture;
    }

    /// <summary>
    /// activeSelf is the object's own flag and ignores inactive parents.
    /// </summary>
    public bool GetRegionActive()
    {
        return _regionCaptureObj.activeSelf;
    }
}
