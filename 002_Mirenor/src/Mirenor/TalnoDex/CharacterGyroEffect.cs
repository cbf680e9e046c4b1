/*
 * Moves a FairyGUI object in response to the device gyroscope, keeping it within 40 units of where
 * it stood when it was assigned. OnEnable turns the gyroscope on if needed. Update moves the
 * object only while gyroEnabled and doGyro are set and the object is assigned and visible.
 */
using UnityEngine;
using System.Collections;
using FairyGUI;

namespace Mirenor.TalnoDex
{
    public class CharacterGyroEffect : MonoBehaviour
    {
        GObject _gObj;

        public GObject gObj {
            set {
                _gObj = value;
                // The bounds are taken from the position at assignment; for example, an object at
                // (100, 200) may move within x 60..140 and y 160..240.
                _max = _gObj.xy + new Vector2(xMax, yMax);
                _min = _gObj.xy - new Vector2(xMax, yMax);
            }
        }

        public bool gyroEnabled;
        public bool doGyro;

        const float scaler = 3f;

        private void OnEnable()
        {
            if (!Input.gyro.enabled)
            {
                StartCoroutine(EnableGyro());
            }
            else {
                gyroEnabled = true;
            }

        }

        /// <summary>
        /// On a device without a gyroscope the component disables itself; otherwise it switches the
        /// sensor on and waits one second before Update may use it.
        /// </summary>
        IEnumerator EnableGyro()
        {
            if (!SystemInfo.supportsGyroscope)
            {
                UnityEngine.Debug.LogFormat(">>>>> gyro is not available, systeminfo---device name: {0}, device model: {1}", SystemInfo.deviceName, SystemInfo.deviceModel);
                this.enabled = false;
                yield break;
            }
            Input.gyro.enabled = true;
            yield return new WaitForSeconds(1);
            gyroEnabled = true;
        }

        protected void Update()
        {
            if (gyroEnabled && _gObj != null && _gObj.visible && doGyro)
            {
                // Rotation about the y axis moves x and rotation about x moves y, each scaled by 3
                // and subtracted; for example, x 100 with rotationRate.y 2 becomes 94 before
                // clamping.
                var x = Mathf.Clamp(_gObj.x - Input.gyro.rotationRate.y * scaler, _min.x, _max.x);
                var y = Mathf.Clamp(_gObj.y - Input.gyro.rotationRate.x * scaler, _min.y, _max.y);
                _gObj.xy = new Vector2(x, y);
            }
        }


        const float xMax = 40;

        const float yMax = 40;

        Vector2 _max;

        Vector2 _min;
    }
}
