/*
 * While the scanned image target is not tracked, lets the user orbit and zoom this transform
 * around the origin and then snaps the AR camera onto its pose. Awake stores the starting local
 * pose and the current scanned target name, then subscribes to tracking events and touch gestures;
 * OnDestroy removes the same handlers. Found and lost events for that target name both restore the
 * starting pose; lost clears isTracking so drag and pinch start working, found sets it so they are
 * ignored. Every user adjustment ends in AdjustCamera.
 */
using Mirenor.TalnoDex;
using UnityEngine;

/// <summary>
/// 创作场景中，静止识别图片时，调整摄像机，方便查看创作的物体
/// </summary>
public class AdjustStaticARCameraTransform : MonoBehaviour
{
    private float angle = 0f;

    private bool isTracking = true;
    private Vector3 initPosisiton;
    private Quaternion initRotate;
    private string imageTarget;

    private bool isPinching;

    private void Awake()
    {
        initPosisiton = transform.localPosition;
        initRotate = transform.localRotation;
        imageTarget = LuaHelperFunc.GetCurARScannedTargetName();

        isTracking = true;
        AdjustCamera();
        // High priority registration; both handlers compare the event payload with imageTarget, so
        // events for other targets are ignored.
        GlobalEvent.Instance.AddListener((int) EGlobalEvent.TrackableFound,
            OnTrackFound,
            EPriority.High);

        GlobalEvent.Instance.AddListener((int) EGlobalEvent.TrackableLost,
            OnTrackLost,
            EPriority.High);


        EasyTouch.On_Pinch += EasyTouchOnOnPinch;
        EasyTouch.On_PinchEnd += EasyTouchOnOnPinchEnd;
        EasyTouch.On_Drag += EasyTouchOnOnDrag;
    }

    void EasyTouchOnOnPinchEnd(Gesture gesture)
    {
        isPinching = false;
    }


    private void OnTrackFound(object obj)
    {
        if (imageTarget == obj as string)
        {
            transform.localPosition = initPosisiton;
            transform.localRotation = initRotate;
            transform.localScale = Vector3.one;
            isTracking = true;
        }
    }

    private void OnTrackLost(object obj)
    {
        if (imageTarget == obj as string)
        {
            isTracking = false;
            transform.localPosition = initPosisiton;
            transform.localRotation = initRotate;
            transform.localScale = Vector3.one;
        }
    }

    void EasyTouchOnOnDrag(Gesture gesture)
    {
        // Gestures only act while the target is lost; during tracking the camera pose comes from
        // tracking.
        if (isTracking)
            return;

        // Multi-finger drags are skipped so a two-finger pinch does not also rotate the view.
        if (gesture.touchCount > 1)
            return;

        Rotate(gesture.swipeVector.x);
    }

    void EasyTouchOnOnPinch(Gesture gesture)
    {
        if (isTracking)
            return;
        isPinching = true;
        // The value is frame-scaled and small, e.g. deltaTime 0.02 and deltaPinch 10 gives 0.01.
        Zoom = Time.deltaTime * gesture.deltaPinch * 0.05f;
    }

    private void OnDestroy()
    {
        GlobalEvent.Instance.RemoveListener((int) EGlobalEvent.TrackableFound, OnTrackFound);
        GlobalEvent.Instance.RemoveListener((int) EGlobalEvent.TrackableLost, OnTrackLost);
        EasyTouch.On_Pinch -= EasyTouchOnOnPinch;
        EasyTouch.On_PinchEnd -= EasyTouchOnOnPinchEnd;
        EasyTouch.On_Drag -= EasyTouchOnOnDrag;
    }

    public void AdjustCamera()
    {
        // Reparenting under this transform and zeroing the local pose gives the camera this
        // transform's world pose; restoring the old parent keeps that world pose, because the
        // parent setter preserves world position and rotation.
        var cacheParnet = SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.parent;
        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.parent = transform;
        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.localPosition = Vector3.zero;
        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.localRotation = Quaternion.identity;
        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.parent = cacheParnet;
        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.localScale = Vector3.one;
    }

    public void Rotate(float angle)
    {
        // Orbits about the world origin and world up axis by angle degrees, then faces the origin
        // again.
        transform.RotateAround(Vector3.zero, Vector3.up, angle);
        transform.LookAt(Vector3.zero, Vector3.up);
        AdjustCamera();
    }

    public float Zoom
    {
        set
        {
            // Ratio of starting distance to current distance, e.g. start 10, current 10 gives 1.
            var frontFrom = initPosisiton.magnitude / transform.localPosition.magnitude;

            var orgCh = frontFrom + value;
            // Clamped to 0.8..2.0: with frontFrom 1 and value 0.3, lastCh is 1.3 and the position
            // is scaled by 1/1.3, so the new distance is 10/1.3 ≈ 7.7. The new distance is always
            // start/lastCh, so it stays between half and 1.25 times the starting distance.
            var lastCh = orgCh > 2.0f ? 2.0f : orgCh < 0.8f ? 0.8f : orgCh;
            transform.localPosition = transform.localPosition * (frontFrom / lastCh);
            transform.LookAt(Vector3.zero, Vector3.up);
            AdjustCamera();
        }
    }

    public void Reset()
    {
        // Same restore as on track events, but also moves the camera.
        transform.localPosition = initPosisiton;
        transform.localRotation = initRotate;
        transform.localScale = Vector3.one;
        AdjustCamera();
    }
}
