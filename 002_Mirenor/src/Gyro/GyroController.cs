/*
 * Eases this object's rotation toward a gyroscope-driven target each frame. AttachGyro records the
 * current rotation as a base, takes a reference orientation from given Euler angles or from the
 * live attitude, and derives a horizontal calibration. It combines the reference orientation and
 * calibration into one reference rotation that Update applies to every attitude reading. Update
 * already runs before any attach, using identity values.
 */
namespace Gyro
{
	using UnityEngine;

	public class GyroController : MonoBehaviour {

	    private bool _lockOrientation = false;
		private bool gyroEnabled = true;

		private const float lowPassFilterFactor = 0.5f;
		
		private Quaternion baseIdentity = Quaternion.Euler(45f, 0, 0);
		
		private Quaternion cameraBase = Quaternion.identity;
		private Quaternion calibration = Quaternion.identity;
		private Quaternion baseOrientation = Quaternion.Euler(45f, 0, 0);
		private Quaternion baseOrientationRotationFix = Quaternion.identity;
		
		private Quaternion referanceRotation = Quaternion.identity;
		
		protected void Update()
		{
			if (!gyroEnabled)
				return;

			Quaternion inputQuat = ConvertRotation (referanceRotation * Input.gyro.attitude);
			Quaternion gyroModate = inputQuat * GetRotFix ();
			// Moves 20% of the remaining angle per frame, so after ten frames toward a steady
			// target about 11% of the gap (0.8^10) is left.
			transform.rotation = Quaternion.Slerp (transform.rotation, cameraBase * gyroModate, 0.2f);
		}

		public void AttachGyro(bool focus)
		{
			AttachGyro (focus, Vector3.zero);
		}
		
		public void AttachGyro(bool focus,Vector3 focusOrientation)
		{
			_lockOrientation = focus;
			cameraBase = transform.rotation;

			if (focus) 
			{
				baseOrientation = Quaternion.Euler(focusOrientation);
				baseIdentity = Quaternion.Euler(focusOrientation);
			} 
			else
			{
				baseIdentity = Input.gyro.attitude;
				baseOrientation = Input.gyro.attitude;
			}

			// ResetBaseOrientation and UpdateCalibration must run before
			// RecalculateReferenceRotation, which combines baseOrientation and calibration.
			ResetBaseOrientation();
			UpdateCalibration(true);
			
			RecalculateReferenceRotation();
			gyroEnabled = true;
		}
		
		private void DetachGyro()
		{
			this.gyroEnabled = false;
		}
		
		private void UpdateCalibration(bool onlyHorizontal)
		{
			if (onlyHorizontal) 
			{
				var fw = (Input.gyro.attitude) * (-Vector3.forward); 
				// Only the x and y parts of the device's backward direction remain; if both are
				// zero there is no heading and calibration is set to identity.
				fw.z = 0;
				if (fw == Vector3.zero)
				{
					calibration = Quaternion.identity;
				}
				else
				{
					if(_lockOrientation){
						calibration = (Quaternion.FromToRotation(baseOrientationRotationFix * Vector3.up, fw));
					}else{
						calibration = (Quaternion.FromToRotation(baseOrientationRotationFix.eulerAngles, fw));	
					}
				}
			}
			else
				calibration = Input.gyro.attitude;
		}
		
		private void UpdateCameraBaseRotation(bool onlyHorizontal)
		{
			if (onlyHorizontal) 
			{
				var fw = transform.forward;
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

		private static Quaternion ConvertRotation(Quaternion q)
		{
			// Flipping z and w maps the gyro's right-handed attitude into Unity's left-handed
			// frame; identity (0,0,0,1) becomes (0,0,0,-1), which is the same rotation.
			return new Quaternion(q.x, q.y, -q.z, -q.w);	
		}

		private Quaternion GetRotFix()
		{
			return Quaternion.identity;
		}
		
		private void ResetBaseOrientation()
		{
			baseOrientationRotationFix = GetRotFix();
			baseOrientation = baseOrientationRotationFix * baseIdentity;
		}
		
		private void ResetCameraRotation()
		{
			transform.rotation = Quaternion.identity;
		}
		
		private void RecalculateReferenceRotation()
		{
			// If the attitude equals calibration * baseOrientation, referanceRotation * attitude
			// becomes identity.
			referanceRotation =  Quaternion.Inverse(baseOrientation) * Quaternion.Inverse(calibration);
		}
	}
}
