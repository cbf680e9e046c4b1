using UnityEngine;

namespace Mirenor.TalnoDex.CameraSystem
{
    /// <summary>
    /// State of an orbit camera: it looks at a point from a view distance, turned by Euler angles
    /// (x pitch, y yaw, z roll). Synchro* calls jump there at once; Set*Goal calls are reached over
    /// UpdateCamera steps where blending is on for that part, and at once where it is off. Pitch
    /// stays within PitMin/MaxLimit and the distance within ViewMin/MaxLimit; LockView ignores
    /// new rotation and distance goals.
    /// </summary>
    public class CameraObject
    {
        public float PitMinLimit = -89f;
        public float PitMaxLimit = 89f;
        public float ViewMinLimit = 0.1f;
        public float ViewMaxLimit = 1000f;
        public bool IsBlendingPosition = true;
        public bool IsBlendingRotation_Yaw = true;
        public bool IsBlendingRotation_Pit = true;
        public bool IsBlendingRotation_Rol = true;
        public Vector3 RotBlendSpeed = new Vector3(5f, 5f, 5f);
        public bool LockView;

        float posBlendSpeed = 5f;
        Vector3 lookAt, lookAtGoal, euler, eulerGoal;
        float distance = 10f, distanceGoal = 10f;

        public float PosBlendSpeed { set { posBlendSpeed = value; } }

        float Pit(float x)
        {
            return Mathf.Clamp(x, PitMinLimit, PitMaxLimit);
        }

        float View(float d)
        {
            return Mathf.Clamp(d, ViewMinLimit, ViewMaxLimit);
        }

        public void SynchroLookAtPosition(Vector3 position)
        {
            lookAt = lookAtGoal = position;
        }

        public void SetLookAtPosition(Vector3 position)
        {
            lookAtGoal = position;
            if (!IsBlendingPosition)
            {
                lookAt = position;
            }
        }

        public void SynchroEuler(float x, float y, float z)
        {
            euler = eulerGoal = new Vector3(Pit(x), y, z);
        }

        public void SetEulerGoal(float x, float y, float z)
        {
            if (!LockView)
            {
                eulerGoal = new Vector3(Pit(x), y, z);
            }
        }

        public void SynchroViewDistance(float d)
        {
            distance = distanceGoal = View(d);
        }

        public void SetViewDistanceMax(float d)
        {
            ViewMaxLimit = d;
            distance = View(distance);
            distanceGoal = View(distanceGoal);
        }

        public void SetViewDistance(float d)
        {
            distance = View(d);
        }

        public void SetViewDistanceGoal(float d)
        {
            if (!LockView)
            {
                distanceGoal = View(d);
            }
        }

        public Vector3 GetLookAtPosition()
        {
            return lookAt;
        }

        public Vector3 GetEyePosition()
        {
            return handyFunc_GetEyePosition(distance);
        }

        public Quaternion GetRotation()
        {
            return Quaternion.Euler(euler);
        }

        public Vector3 GetEuler()
        {
            return euler;
        }

        public float GetViewDistance()
        {
            return distance;
        }

        /// <summary>Where the eye would be with these angles at the current distance.</summary>
        public Vector3 handyFunc_GetEyePosition(Vector3 eulerAngles)
        {
            return lookAt - Quaternion.Euler(eulerAngles) * Vector3.forward * distance;
        }

        /// <summary>Where the eye would be at this distance with the current angles.</summary>
        public Vector3 handyFunc_GetEyePosition(float viewDistance)
        {
            return lookAt - GetRotation() * Vector3.forward * viewDistance;
        }

        public Quaternion handyFunc_GetRotation(Vector3 eulerAngles)
        {
            return Quaternion.Euler(eulerAngles);
        }

        public void UpdateCamera(float deltaTime)
        {
            float p = Mathf.Clamp01(deltaTime * posBlendSpeed);
            lookAt = IsBlendingPosition ? Vector3.Lerp(lookAt, lookAtGoal, p) : lookAtGoal;
            distance = IsBlendingPosition ? Mathf.Lerp(distance, distanceGoal, p) : distanceGoal;
            euler.x = IsBlendingRotation_Pit ? Mathf.LerpAngle(euler.x, eulerGoal.x, Mathf.Clamp01(deltaTime * RotBlendSpeed.x)) : eulerGoal.x;
            euler.y = IsBlendingRotation_Yaw ? Mathf.LerpAngle(euler.y, eulerGoal.y, Mathf.Clamp01(deltaTime * RotBlendSpeed.y)) : eulerGoal.y;
            euler.z = IsBlendingRotation_Rol ? Mathf.LerpAngle(euler.z, eulerGoal.z, Mathf.Clamp01(deltaTime * RotBlendSpeed.z)) : eulerGoal.z;
        }
    }
}
