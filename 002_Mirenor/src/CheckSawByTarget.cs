/*
 * Decides every frame whether a target transform has a clear line of sight to this object's
 * capsule collider, in play mode and in edit mode. Rays go from the target to the capsule centre
 * and to six points on the capsule's left and right edges. The results are ORed into _sawBytarget,
 * which SawByTarget exposes.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[ExecuteInEditMode]
public class CheckSawByTarget : MonoBehaviour
{
    public Transform target;
    CapsuleCollider collider;
    public bool _sawBytarget = false;

    Vector3 center;
    Vector3 up;
    Vector3 dirView;
    Vector3 left;
    Vector3 right;
    float sinAngle;
    float angle;
    float h;
    public bool SawByTarget
    {
        get { return _sawBytarget;  }
    }
    void Awake()
    {
        collider = GetComponent<CapsuleCollider>();
    }

    void Update()
    {
        if (target != null && collider != null)
        {
            // The flag is cleared before any ray is cast, so it reflects only this frame's rays.
            _sawBytarget = false;
            UpdateSawState(transform.TransformPoint(collider.center) - target.position);
            UpdateViewNormalDir();
        }
        
    }

    public void UpdateViewNormalDir() {
        center = transform.TransformPoint(collider.center);
        up = transform.up;
        dirView = center - target.position;
        // This is the half-angle of the cone from the target that just touches the capsule radius.
        // For example, radius 1 at distance 2 gives asin(0.5), which is 30 degrees. Rotating
        // dirView by plus or minus that angle about the object's up axis gives the left and right
        // edge directions.
        sinAngle = collider.radius / dirView.magnitude;
        angle = Mathf.Asin(sinAngle) / Mathf.PI * 180;

        left = Quaternion.AngleAxis(angle, up) * dirView;
        right = Quaternion.AngleAxis(-angle, up) * dirView;

        // h is the half-length of the capsule's straight middle part; height 4 with radius 1 gives
        // 1. A capsule no taller than its diameter gives 0, so the upper and lower rays then
        // repeat the side rays.
        h = collider.height > collider.radius * 2 ? collider.height / 2 - collider.radius : 0;
        
        UpdateSawState(left);
        UpdateSawState(right);

        UpdateSawState(left + up*h);
        UpdateSawState(right + up * h);

        UpdateSawState(left - up*h);
        UpdateSawState(right - up * h);



    }

    public void UpdateSawState(Vector3 target) {
        _sawBytarget = _sawBytarget || IsCastingSelf(target);
    }

    public bool IsCastingSelf(Vector3 dir)
    {
        RaycastHit hitInfo;
        // The ray length equals the length of dir, so only hits between the target and that point
        // count. A hit on this collider, or no hit at all, counts as seen, while a hit on any
        // other collider blocks the view.
        if (Physics.Raycast(target.position, dir , out hitInfo , dir.magnitude))
        {
            return (hitInfo.collider == null || hitInfo.collider == collider);
        }
        else
        {
            return true;
        }
    }
}
