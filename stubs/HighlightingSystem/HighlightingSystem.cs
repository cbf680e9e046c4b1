// Stand-in for HighlightingSystem: the camera-side highlighting components and the settings the
// Lua wraps reach. Nothing is rendered.
using UnityEngine;

namespace HighlightingSystem
{
    public class HighlightingBase : MonoBehaviour
    {
        public float offsetFactor;
        public float offsetUnits;
        public int downsampleFactor = 4;
        public int iterations = 2;
        public float blurMinSpread = 0.65f;
        public float blurSpread = 0.25f;
        public float blurIntensity = 0.3f;

        // True while this component sits on a GameObject that has a Camera.
        public bool CheckInstance()
        {
            return GetComponent<Camera>() != null;
        }
    }

    public class HighlightingRenderer : HighlightingBase
    {
    }
}
