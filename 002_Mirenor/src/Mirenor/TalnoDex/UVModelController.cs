/*
 * Applies a UV texture to every material of the assigned renderers. In realtime mode Update copies
 * the capture texture from VuforiaARHandler each time it changes. ChangeUV fixes a given texture
 * and leaves realtime mode, and CaptureNow takes the capture once. UpdateTexture writes the
 * texture and a _Status flag, picking property names by useUV2. The remaining methods swap the
 * shader or set other properties on the same materials.
 */
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class UVModelController : MonoBehaviour
    {
        [SerializeField]
        public bool useUV2 = false;
        [SerializeField]
        public Renderer[] modelRenders;
        [SerializeField]
        public bool isRealtimeUV = true;

        /// <summary>
        /// This is the texture last pushed to the materials. It is compared by reference to skip
        /// needless updates.
        /// </summary>
        private Texture2D curUVTexture;

        public Texture2D GetCurUVTexture()
        {
            return curUVTexture;
        }

        /// <summary>
        /// With useUV2 the texture goes to _UseUVTex with _Status 1, otherwise to _MainTex with
        /// _Status 0. Reading Renderer.materials gives per-renderer material instances, so objects
        /// sharing the material are not changed. Renderers are also enabled on each call.
        /// </summary>
        void UpdateTexture()
        {
            string uvTexName = useUV2 ? "_UseUVTex" : "_MainTex";
            float status = useUV2 ? 1 : 0;
            for (int i = 0; i < modelRenders.Length; i++)
            {
                modelRenders[i].enabled = true;
                Material[] mats = modelRenders[i].materials;
                for (int j = 0; j < mats.Length; j++)
                {
                    mats[j].SetTexture(uvTexName, curUVTexture);
                    mats[j].SetFloat("_Status", status);
                }
            }
        }

        void Awake()
        {
            // Starts with no texture, so the materials show none until a capture or ChangeUV
            // supplies one.
            curUVTexture = null;
            UpdateTexture();
        }

        void Update()
        {
            // Waits until the capture and its texture exist, then reapplies only when the texture
            // object changes.
            if (isRealtimeUV)
            {
                if (SingletonComponent<VuforiaARHandler>.Instance.UVCapture == null)
                {
                    return;
                }
                if (SingletonComponent<VuforiaARHandler>.Instance.UVCapture.GetUVTexture() == null)
                {
                    return;
                }
                if (SingletonComponent<VuforiaARHandler>.Instance.UVCapture.GetUVTexture() != curUVTexture)
                {
                    curUVTexture = SingletonComponent<VuforiaARHandler>.Instance.UVCapture.GetUVTexture();
                    UpdateTexture();
                }
            }

        }

        /// <summary>
        /// Leaves realtime mode so Update won't overwrite this texture; SetRealTimeTexture(true)
        /// resumes following the capture. A texture that is not a Texture2D throws
        /// InvalidCastException.
        /// </summary>
        public void ChangeUV(Texture uvTex)
        {
            isRealtimeUV = false;
            curUVTexture = (Texture2D)uvTex;
            UpdateTexture();
        }

        public void SetRealTimeTexture(bool enable)
        {
            isRealtimeUV = enable;
        }

        /// <summary>
        /// Takes the capture once whatever isRealtimeUV is, then turns off the capture region. With
        /// no capture or texture it returns before turning it off.
        /// </summary>
        public void CaptureNow()
        {
            if (SingletonComponent<VuforiaARHandler>.Instance.UVCapture == null)
            {
                return;
            }
            if (SingletonComponent<VuforiaARHandler>.Instance.UVCapture.GetUVTexture() == null)
            {
                return;
            }
            if (SingletonComponent<VuforiaARHandler>.Instance.UVCapture.GetUVTexture() != curUVTexture)
            {
                curUVTexture = SingletonComponent<VuforiaARHandler>.Instance.UVCapture.GetUVTexture();
                UpdateTexture();
            }
            SingletonComponent<VuforiaARHandler>.Instance.UVCapture.SetRegionCaptureActive(false);
        }

        /// <summary>
        /// Every material gets the shader and a white _Color. A missing texture or _Status property
        /// only logs a warning, and the shader is kept.
        /// </summary>
        public void ChangeShader(Shader shader)
        {
            string uvTexName = useUV2 ? "_UseUVTex" : "_MainTex";
            for (int i = 0; i < modelRenders.Length; i++)
            {
                Material[] mats = modelRenders[i].materials;
                for (int j = 0; j < mats.Length; j++)
                {
                    mats[j].shader = shader;
                    mats[j].SetColor("_Color", Color.white);
                    if (!mats[j].HasProperty(uvTexName))
                    {
                        Debug.LogWarningFormat(">>>> model shader must have property: {0}, shader name: {1}", uvTexName, shader.name);
                    }
                    if (!mats[j].HasProperty("_Status"))
                    {
                        Debug.LogWarningFormat(">>>> model shader must have property: _Status, shader name: {0}", shader.name);
                    }
                }
            }
        }

        /// <summary>
        /// Materials without the property are skipped with a warning. Only boxed int, float and
        /// Color values are applied; any other type, such as a double, is ignored silently.
        /// </summary>
        void SetShaderProperty(string propertyName, object value)
        {
            for (int i = 0; i < modelRenders.Length; i++)
            {
                Material[] mats = modelRenders[i].materials;
                for (int j = 0; j < mats.Length; j++)
                {
                    if (!mats[j].HasProperty(propertyName))
                    {
                        Debug.LogWarningFormat(">>>> model shader must have property: {0}, shader name: {1}", propertyName, mats[j].shader.name);
                        continue;
                    }
                    if (value is int)
                    {
                        mats[j].SetInt(propertyName, (int)value);
                    }
                    else if (value is float)
                    {
                        mats[j].SetFloat(propertyName, (float)value);
                    }
                    else if (value is Color)
                    {
                        mats[j].SetColor(propertyName, (Color)value);
                    }
                }
            }
        }

        /// <summary>
        /// These typed wrappers fix the boxed type, so the type checks in SetShaderProperty match.
        /// </summary>
        public void SetShaderProperty_Int(string propertyName, int value)
        {
            SetShaderProperty(propertyName, value);
        }

        public void SetShaderProperty_Float(string propertyName, float value)
        {
            SetShaderProperty(propertyName, value);
        }

        public void SetShaderProperty_Color(string propertyName, Color value)
        {
            SetShaderProperty(propertyName, value);
        }
    }
}
