// Stand-in for the Unity engine: attributes, Camera, renderers, animation, physics (no hits),
// GL, GUI (draws nothing), LayerMask, Caching, and the Android bridge (no device: defaults).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    // ---- camera ----
    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);
        public static CameraCallback onPreRender, onPostRender;

        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f;
        public bool orthographic;
        public int cullingMask = -1;
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        /// <summary>
        /// Render here only raises onPreRender and then onPostRender with this camera and draws
        /// nothing; Unity renders the scene between those two callbacks.
        /// </summary>
        public void Render()
        {
            if (onPreRender != null) onPreRender(this);
            if (onPostRender != null) onPostRender(this);
        }
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            depth = other.depth; cullingMask = other.cullingMask; orthographic = other.orthographic;
            orthographicSize = other.orthographicSize; targetTexture = other.targetTexture;
            transform.position = other.transform.position; transform.rotation = other.transform.rotation;
        }

        // Pinhole projection for perspective cameras, box for orthographic ones.
        float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }
        float Aspect { get { return (float)pixelWidth / Math.Max(1, pixelHeight); } }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = transform.InverseTransformPoint(p);
            float hh = HalfHeight(Math.Max(v.z, 1e-6f)), hw = hh * Aspect;
            return new Vector3((v.x / hw * 0.5f + 0.5f) * pixelWidth, (v.y / hh * 0.5f + 0.5f) * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float hh = HalfHeight(s.z), hw = hh * Aspect;
            return transform.TransformPoint(new Vector3((s.x / pixelWidth - 0.5f) * 2f * hw, (s.y / pixelHeight - 0.5f) * 2f * hh, s.z));
        }
    }

    // ---- renderers ----
    public class Renderer : Behaviour
    {
        Material[] m_Shared = new Material[0];
        bool m_Instanced;
        public Material sharedMaterial { get { return m_Shared.Length > 0 ? m_Shared[0] : null; } set { m_Shared = new[] { value }; m_Instanced = false; } }
        /// <summary>Per-renderer copies, made on first access like Unity.</summary>
        public Material[] materials
        {
            get
            {
                if (!m_Instanced) { m_Shared = Array.ConvertAll(m_Shared, m => m == null ? null : new Material(m)); m_Instanced = true; }
                return (Material[])m_Shared.Clone();
            }
            set { m_Shared = value ?? new Material[0]; m_Instanced = true; }
        }
        public Material material
        {
            get { var m = materials; return m.Length > 0 ? m[0] : null; }
            set { m_Shared = new[] { value }; m_Instanced = true; }
        }
    }

    // ---- animation (no clips: every state has length 0) ----
    public enum WrapMode { Loop = 2 }

    public class AnimationState
    {
        public float normalizedTime { get; set; }
        public float length { get { return 0f; } }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            // An unknown name creates and keeps a new state here, so the indexer never gives null;
            // Unity's Animation indexer gives null for a name with no clip.
            get { AnimationState s; if (!m_States.TryGetValue(name, out s)) m_States[name] = s = new AnimationState(); return s; }
        }
        /// <summary>
        /// Play always reports true and starts nothing; Unity's Play returns false when there is no
        /// animation of that name to play.
        /// </summary>
        public bool Play(string name) { return true; }
        public void Sample() { }
    }

    public struct AnimatorStateInfo { }
    public class Animator : Behaviour { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // ---- physics (no colliders are ever hit) ----
    public class Collider : Component { }
    public class CapsuleCollider : Collider { public Vector3 center { get; set; } public float radius { get; set; } public float height { get; set; } }
    public class Collider2D : Behaviour { }
    public class Rigidbody : Component { }
    public class Collision { }
    public class Collision2D { }
    public class ControllerColliderHit { }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { hit = new RaycastHit(); return false; }
    }

    // ---- layers: a fixed table ----
    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "arcamera", "EveryplayHudCamera" };
        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static int NameToLayer(string name) { return string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(s_Names, name); }
        public static implicit operator LayerMask(int i) { return new LayerMask { m_Mask = i }; }
    }

    // ---- GL / GUI / cache: nothing to draw or cache ----
    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public static class GUI
    {
        /// <summary>Stand-in API, fed by the host: the text typed into the next TextField and the label of the Button pressed next.</summary>
        public static string TypedText, PressedButton;
        public static bool Button(Rect position, string text) { if (text != PressedButton) return false; PressedButton = null; return true; }
        public static void Label(Rect position, string text) { }
        public static string TextField(Rect position, string text) { string t = TypedText ?? text; TypedText = null; return t; }
    }

    public static class Caching
    {
        public static bool CleanCache() { return true; }
    }

    // ---- Android bridge: there is no device; calls are logged and answer default values, except that
    // a Java object asked for is one more such object (named after where it came from), so calls on it
    // go on; checkSelfPermission's default 0 is Android's PERMISSION_GRANTED ----
    public class AndroidJavaObject
    {
        readonly string m_ClassName;
        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; Log("new", args); }
        AndroidJavaObject(AndroidJavaObject from, string what) { m_ClassName = from.m_ClassName + "." + what; }
        void Log(string what, object[] args)
        {
            Debug.Log("[Android] " + m_ClassName + "." + what + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a == null ? "null" : a.ToString())) + ") - no device");
        }
        T Answer<T>(string what)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(this, what) : default(T);
        }
        public override string ToString() { return m_ClassName; }
        public void Call(string methodName, params object[] args) { Log(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Log(methodName, args); return Answer<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { Log(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return Answer<T>(methodName); }
        public T Get<T>(string fieldName) { Log("get " + fieldName, null); return Answer<T>(fieldName); }
        public T GetStatic<T>(string fieldName) { Log("get " + fieldName, null); return Answer<T>(fieldName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
