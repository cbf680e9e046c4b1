// Stand-in for the EasyTouch plugin (global namespace): the EasyTouch component with its settings,
// its static gesture events and handler delegates, and the Gesture/BaseFinger/ECamera data types.
// There is no touch screen: no gesture is ever detected, so the events fire only if a host raises
// them through Raise.
using System.Collections.Generic;
using UnityEngine;

public class BaseFinger
{
    public int touchCount;
    public Vector2 position;
    public GameObject pickedObject;
    public bool isOverGui;
    public GameObject pickedUIElement;
}

public class Gesture : BaseFinger
{
    public EasyTouch.SwipeDirection swipe;
    public float swipeLength;
    public Vector2 swipeVector;
    public float deltaPinch;
    public float twistAngle;
    public float twoFingerDistance;

    /// <summary>
    /// Both overloads return the screen position with the given z, not a world point, whereas
    /// EasyTouch converts the touch through a camera's ScreenToWorldPoint.
    /// </summary>
    public Vector3 GetTouchToWorldPoint(float z) { return new Vector3(position.x, position.y, z); }
    public Vector3 GetTouchToWorldPoint(Vector3 position3D) { return new Vector3(position.x, position.y, position3D.z); }
    public float GetSwipeOrDragAngle() { return Mathf.Atan2(swipeVector.y, swipeVector.x) * Mathf.Rad2Deg; }
    public Vector2 NormalizedPosition() { return new Vector2(position.x / Screen.width, position.y / Screen.height); }
    public bool IsOverUIElement() { return isOverGui; }
    /// <summary>
    /// This stub always gives false; EasyTouch tests the touch position against the rectangle.
    /// </summary>
    public bool IsOverRectTransform(RectTransform tr, Camera camera = null) { return false; }
    public GameObject GetCurrentFirstPickedUIElement() { return pickedUIElement; }
    public GameObject GetCurrentPickedObject() { return pickedObject; }
}

[System.Serializable]
public class ECamera
{
    public Camera camera;
    /// <summary>
    /// The gui argument is ignored here, whereas EasyTouch stores it on the ECamera as guiCamera.
    /// </summary>
    public ECamera(Camera cam, bool gui) { camera = cam; }
}

public class EasyTouch : MonoBehaviour
{
    /// <summary>
    /// GesturePriority, DoubleTapDetection and TwoFingerPickMethod each keep only their first
    /// member here; EasyTouch also offers others, such as Slips, ByTime and Average.
    /// </summary>
    public enum GesturePriority { Tap }
    public enum DoubleTapDetection { BySystem }
    public enum TwoFingerPickMethod { Finger }
    /// <summary>
    /// SwipeDirection has no members in this stub, so a Gesture's swipe can only hold the default
    /// 0, whereas EasyTouch names directions such as Left, Right, Up and Down.
    /// </summary>
    public enum SwipeDirection { }

    public delegate void TouchCancelHandler(Gesture gesture);
    public delegate void Cancel2FingersHandler(Gesture gesture);
    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void TouchDownHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);
    public delegate void SimpleTapHandler(Gesture gesture);
    public delegate void DoubleTapHandler(Gesture gesture);
    public delegate void LongTapStartHandler(Gesture gesture);
    public delegate void LongTapHandler(Gesture gesture);
    public delegate void LongTapEndHandler(Gesture gesture);
    public delegate void DragStartHandler(Gesture gesture);
    public delegate void DragHandler(Gesture gesture);
    public delegate void DragEndHandler(Gesture gesture);
    public delegate void SwipeStartHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void SwipeEndHandler(Gesture gesture);
    public delegate void TouchStart2FingersHandler(Gesture gesture);
    public delegate void TouchDown2FingersHandler(Gesture gesture);
    public delegate void TouchUp2FingersHandler(Gesture gesture);
    public delegate void SimpleTap2FingersHandler(Gesture gesture);
    public delegate void DoubleTap2FingersHandler(Gesture gesture);
    public delegate void LongTapStart2FingersHandler(Gesture gesture);
    public delegate void LongTap2FingersHandler(Gesture gesture);
    public delegate void LongTapEnd2FingersHandler(Gesture gesture);
    public delegate void TwistHandler(Gesture gesture);
    public delegate void TwistEndHandler(Gesture gesture);
    public delegate void PinchHandler(Gesture gesture);
    public delegate void PinchInHandler(Gesture gesture);
    public delegate void PinchOutHandler(Gesture gesture);
    public delegate void PinchEndHandler(Gesture gesture);
    public delegate void DragStart2FingersHandler(Gesture gesture);
    public delegate void Drag2FingersHandler(Gesture gesture);
    public delegate void DragEnd2FingersHandler(Gesture gesture);
    public delegate void SwipeStart2FingersHandler(Gesture gesture);
    public delegate void Swipe2FingersHandler(Gesture gesture);
    public delegate void SwipeEnd2FingersHandler(Gesture gesture);
    public delegate void EasyTouchIsReadyHandler();
    public delegate void OverUIElementHandler(Gesture gesture);
    public delegate void UIElementTouchUpHandler(Gesture gesture);

    public static event TouchCancelHandler On_Cancel;
    public static event Cancel2FingersHandler On_Cancel2Fingers;
    public static event TouchStartHandler On_TouchStart;
    public static event TouchDownHandler On_TouchDown;
    public static event TouchUpHandler On_TouchUp;
    public static event SimpleTapHandler On_SimpleTap;
    public static event DoubleTapHandler On_DoubleTap;
    public static event LongTapStartHandler On_LongTapStart;
    public static event LongTapHandler On_LongTap;
    public static event LongTapEndHandler On_LongTapEnd;
    public static event DragStartHandler On_DragStart;
    public static event DragHandler On_Drag;
    public static event DragEndHandler On_DragEnd;
    public static event SwipeStartHandler On_SwipeStart;
    public static event SwipeHandler On_Swipe;
    public static event SwipeEndHandler On_SwipeEnd;
    public static event TouchStart2FingersHandler On_TouchStart2Fingers;
    public static event TouchDown2FingersHandler On_TouchDown2Fingers;
    public static event TouchUp2FingersHandler On_TouchUp2Fingers;
    public static event SimpleTap2FingersHandler On_SimpleTap2Fingers;
    public static event DoubleTap2FingersHandler On_DoubleTap2Fingers;
    public static event LongTapStart2FingersHandler On_LongTapStart2Fingers;
    public static event LongTap2FingersHandler On_LongTap2Fingers;
    public static event LongTapEnd2FingersHandler On_LongTapEnd2Fingers;
    public static event TwistHandler On_Twist;
    public static event TwistEndHandler On_TwistEnd;
    public static event PinchHandler On_Pinch;
    public static event PinchInHandler On_PinchIn;
    public static event PinchOutHandler On_PinchOut;
    public static event PinchEndHandler On_PinchEnd;
    public static event DragStart2FingersHandler On_DragStart2Fingers;
    public static event Drag2FingersHandler On_Drag2Fingers;
    public static event DragEnd2FingersHandler On_DragEnd2Fingers;
    public static event SwipeStart2FingersHandler On_SwipeStart2Fingers;
    public static event Swipe2FingersHandler On_Swipe2Fingers;
    public static event SwipeEnd2FingersHandler On_SwipeEnd2Fingers;
    public static event EasyTouchIsReadyHandler On_EasyTouchIsReady;
    public static event OverUIElementHandler On_OverUIElement;
    public static event UIElementTouchUpHandler On_UIElementTouchUp;

    public static EasyTouch instance;

    public bool enable = true;
    public bool enableRemote;
    public GesturePriority gesturePriority = GesturePriority.Tap;
    public float StationaryTolerance = 15f;
    public float longTapTime = 1f;
    public float swipeTolerance = 0.85f;
    public float minPinchLength;
    public float minTwistAngle = 1f;
    public DoubleTapDetection doubleTapDetection = DoubleTapDetection.BySystem;
    public float doubleTapTime = 0.3f;
    public bool enable2FingersGesture = true;
    public bool enableTwist = true;
    public bool enablePinch = true;
    public bool enable2FingersSwipe = true;
    public TwoFingerPickMethod twoFingerPickMethod = TwoFingerPickMethod.Finger;
    public List<ECamera> touchCameras = new List<ECamera>();
    public bool autoSelect = true;
    public LayerMask pickableLayers3D;
    public bool enable2D;
    public LayerMask pickableLayers2D;
    public bool autoUpdatePickedObject = true;
    public bool allowUIDetection = true;
    public bool enableUIMode = true;
    public bool autoUpdatePickedUI = true;
    public bool enabledNGuiMode;
    public LayerMask nGUILayers;
    public List<Camera> nGUICameras = new List<Camera>();
    public bool enableSimulation = true;
    public KeyCode twistKey = KeyCode.LeftAlt;
    public KeyCode swipeKey = KeyCode.LeftControl;
    public bool showGuiInspector, showSelectInspector, showGestureInspector, showTwoFingerInspector, showSecondFingerInspector;
    public Texture secondFingerTexture;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (On_EasyTouchIsReady != null) On_EasyTouchIsReady();
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    // For a host standing in for the touch screen: raises the static event named evt ("On_Pinch", ...).
    public static void Raise(string evt, Gesture gesture)
    {
        System.Delegate d = LuaInterface.LuaMisc.GetEventHandler(null, typeof(EasyTouch), evt);
        // Only the stub has this method. An event fires when no EasyTouch instance exists, or when
        // the instance has enable set. A handler with no parameters, such as On_EasyTouchIsReady,
        // gets an empty argument array, and every other handler gets the gesture.
        if (d != null && (instance == null || instance.enable)) d.DynamicInvoke(d.Method.GetParameters().Length == 0 ? new object[0] : new object[] { gesture });
    }

    static EasyTouch I { get { return instance; } }
    /// <summary>
    /// These three always report that nothing is over or picked, whereas EasyTouch looks this up
    /// for the given finger through its raycasts.
    /// </summary>
    public static bool IsFingerOverUIElement(int fingerIndex) { return false; }
    public static GameObject GetCurrentPickedUIElement(int fingerIndex) { return null; }
    public static GameObject GetCurrentPickedObject(int fingerIndex) { return null; }
    public static int GetTouchCount() { return Input.touchCount; }
    /// <summary>
    /// Does nothing in this stub; EasyTouch resets the gesture state of that finger.
    /// </summary>
    public static void ResetTouch(int fingerIndex) { }
    public static void SetEnabled(bool enable) { I.enable = enable; }
    public static bool GetEnabled() { return I != null && I.enable; }
    public static void SetUICompatibily(bool value) { I.allowUIDetection = value; }
    public static bool GetUIComptability() { return I.allowUIDetection; }
    public static void SetAutoUpdateUI(bool value) { I.autoUpdatePickedUI = value; }
    public static bool GetAutoUpdateUI() { return I.autoUpdatePickedUI; }
    public static void SetNGUICompatibility(bool value) { I.enabledNGuiMode = value; }
    public static bool GetNGUICompatibility() { return I.enabledNGuiMode; }
    public static void SetEnableAutoSelect(bool value) { I.autoSelect = value; }
    public static bool GetEnableAutoSelect() { return I.autoSelect; }
    public static void SetAutoUpdatePickedObject(bool value) { I.autoUpdatePickedObject = value; }
    public static bool GetAutoUpdatePickedObject() { return I.autoUpdatePickedObject; }
    public static void Set3DPickableLayer(LayerMask mask) { I.pickableLayers3D = mask; }
    public static LayerMask Get3DPickableLayer() { return I.pickableLayers3D; }
    public static void AddCamera(Camera cam, bool guiCam) { I.touchCameras.Add(new ECamera(cam, guiCam)); }
    public static void RemoveCamera(Camera cam) { I.touchCameras.RemoveAll(c => c.camera == cam); }
    public static Camera GetCamera(int index) { return index >= 0 && index < I.touchCameras.Count ? I.touchCameras[index].camera : null; }
    public static void SetEnable2DCollider(bool value) { I.enable2D = value; }
    public static bool GetEnable2DCollider() { return I.enable2D; }
    public static void Set2DPickableLayer(LayerMask mask) { I.pickableLayers2D = mask; }
    public static LayerMask Get2DPickableLayer() { return I.pickableLayers2D; }
    public static void SetGesturePriority(GesturePriority value) { I.gesturePriority = value; }
    public static GesturePriority GetGesturePriority() { return I.gesturePriority; }
    public static void SetStationaryTolerance(float value) { I.StationaryTolerance = value; }
    public static float GetStationaryTolerance() { return I.StationaryTolerance; }
    public static void SetLongTapTime(float value) { I.longTapTime = value; }
    public static float GetlongTapTime() { return I.longTapTime; }
    public static void SetDoubleTapTime(float value) { I.doubleTapTime = value; }
    public static float GetDoubleTapTime() { return I.doubleTapTime; }
    public static void SetSwipeTolerance(float value) { I.swipeTolerance = value; }
    public static float GetSwipeTolerance() { return I.swipeTolerance; }
    public static void SetEnable2FingersGesture(bool value) { I.enable2FingersGesture = value; }
    public static bool GetEnable2FingersGesture() { return I.enable2FingersGesture; }
    public static void SetTwoFingerPickMethod(TwoFingerPickMethod value) { I.twoFingerPickMethod = value; }
    public static TwoFingerPickMethod GetTwoFingerPickMethod() { return I.twoFingerPickMethod; }
    public static void SetEnablePinch(bool value) { I.enablePinch = value; }
    public static bool GetEnablePinch() { return I.enablePinch; }
    public static void SetMinPinchLength(float value) { I.minPinchLength = value; }
    public static float GetMinPinchLength() { return I.minPinchLength; }
    public static void SetEnableTwist(bool value) { I.enableTwist = value; }
    public static bool GetEnableTwist() { return I.enableTwist; }
    public static void SetMinTwistAngle(float value) { I.minTwistAngle = value; }
    public static float GetMinTwistAngle() { return I.minTwistAngle; }
    public static bool GetSecondeFingerSimulation() { return I.enableSimulation; }
    public static void SetSecondFingerSimulation(bool value) { I.enableSimulation = value; }
}
