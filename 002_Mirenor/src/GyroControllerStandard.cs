/*
 * Eases this object toward a gyroscope-driven rotation each frame, using a fixed base orientation
 * of 90° about x. AttachGyro rebuilds the calibration and reference rotation from the live
 * attitude and captures the current facing's heading about y as cameraBase. It can also register a
 * callback that receives the target rotation once, on the next Update. DetachGyro stops updates
 * and drops the callback.
 */
using UnityEngine;

public class GyroControllerStandard : MonoBehaviour {

    private bool debug = true;

    private bool isfirstUpdate = false;
    private System.Action<Quaternion> onFirstUpdate = null;

    private bool gyroEnabled = true;
    private const float lowPassFilterFactor = 0.2f;

    private readonly Quaternion baseIdentity = Quaternion.Euler(90f, 0, 0);
    private readonly Quaternion landscapeRight = Quaternion.Euler(0f, 0f, 90f);
    private readonly Quaternion landscapeLeft = Quaternion.Euler(0f, 0f, -90f);
    private readonly Quaternion upsideDown = Quaternion.Euler(0f, 0f, 180f);
    private Quaternion cameraBase = Quaternion.identity;
    private Quaternion calibration = Quaternion.identity;
    private Quaternion baseOrientation = Quaternion.Euler(90f, 0, 0);
    private Quaternion baseOrientationRotationFix = Quaternion.identity;
    private Quaternion referanceRotation = Quaternion.identity;

    protected void Start()
    {
    }

    protected void Update()
    {
        if (!gyroEnabled)
            return;

        // Moves 20% of the way toward cameraBase times the converted attitude each frame;
        // GetRotFix returns identity and adds no rotation.
        transform.rotation = Quaternion.Slerp(transform.rotation, cameraBase * (ConvertRotation(referanceRotation * Input.gyro.attitude) * GetRotFix()), lowPassFilterFactor);
        // Fires once per AttachGyro that supplied a callback; the flag is set before the call, and
        // the callback gets the unsmoothed target, not transform.rotation.
        if(!isfirstUpdate && onFirstUpdate != null)
        {
            isfirstUpdate = true;
            onFirstUpdate(cameraBase * (ConvertRotation(referanceRotation * Input.gyro.attitude) * GetRotFix()));
        }
    }

    public void AttachGyro(System.Action<Quaternion> onFirstUpdateCallBack = null)
    {
        gyroEnabled = true;

        // baseOrientation and calibration must be set before RecalculateReferenceRotation combines
        // them.
        this.ResetBaseOrientation();
        this.UpdateCalibration(true);
        this.UpdateCameraBaseRotation(true);
        this.RecalculateReferenceRotation();
        isfirstUpdate = false;
        onFirstUpdate = onFirstUpdateCallBack;
    }

    public void DetachGyro()
    {
        gyroEnabled = false;
        onFirstUpdate = null;
        isfirstUpdate = false;
    }
    void UpdateCalibration(bool onlyHorizontal)
    {
        if (onlyHorizontal)
        {
            var fw = (Input.gyro.attitude) * (-Vector3.forward);
            fw.z = 0;
            if (fw == Vector3.zero)
            {
                calibration = Quaternion.identity;
            }
            else
            {
                // For fw = (1,0,0) this is a 90° turn taking up onto +x.
                calibration = (Quaternion.FromToRotation(baseOrientationRotationFix * Vector3.up, fw));
            }
        }
        else
            calibration = Input.gyro.attitude;
    }

    void UpdateCameraBaseRotation(bool onlyHorizontal)
    {
        if (onlyHorizontal)
        {
            var fw = transform.forward;
            // Keeps only the heading: forward (0.6, 0.8, 0) becomes (0.6, 0, 0), a 90° turn about
            // y; facing straight up or down leaves zero and gives identity.
            fw.y = 0;
            if (fw == Vector3.zero)
            {
                cameraBase = Quaternion.identity;
            }
            else
                cameraBase = Quaternion.FromToRotation(Vector3.forward, fw);
        }
        else
            cameraBase = transform.rotation;
    }

    static Quaternion ConvertRotation(Quaternion q)
    {
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    }

    Quaternion GetRotFix()
    {
        return Quaternion.identity;
    }

    void ResetBaseOrientation()
    {
        baseOrientationRotationFix = GetRotFix();
        baseOrientation = baseOrientationRotationFix * baseIdentity;
    }

    void RecalculateReferenceRotation()
    {
        referanceRotation = Quaternion.Inverse(baseOrientation) * Quaternion.Inverse(calibration);
    }
}
