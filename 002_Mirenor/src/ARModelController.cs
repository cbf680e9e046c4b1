/*
 * Enables the gyroscope on start. Run places the given target in front of the camera, and until
 * Stop, Update copies the gyro attitude into the camera's local rotation every frame.
 */
using UnityEngine;

public class ARModelController : MonoBehaviour {

	public Transform target;

	public Camera camera;

	bool _running = false;

	void Start () {
		if (!Input.gyro.enabled) {
			Input.gyro.enabled = true;
		}
	}
	
	public void Run(Transform t){
		_running = true;
		target = t;

		camera.transform.localRotation 	= Input.gyro.attitude;

		Vector3 dir 		= camera.transform.localRotation * Vector3.forward;
		// dir has unit length, so the target sits two units ahead of the camera.
		Vector3 newPos 		= camera.transform.position + dir*2;
		target.localPosition	= newPos;
		target.up		= -Input.gyro.gravity;
	}

	public void Stop(){
		_running = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (_running && camera != null) {

			camera.transform.localRotation 	= Input.gyro.attitude;
		}
	}

	void OnGUI(){
		if (_running) {
		}
	}
}
