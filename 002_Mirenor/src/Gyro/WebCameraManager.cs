/*
 * Shows the webcam feed on a plane and, every frame, puts that plane at planeDistance on its local
 * z axis, turned -90° about z. It is sized so that one side spans the camera's vertical field of
 * view at that distance. The other side keeps the texture's aspect ratio and is mirrored by a
 * negative scale.
 */
namespace Gyro
{
    using UnityEngine;

    public class WebCameraManager : MonoBehaviour
    {
        public GameObject subplane;
        public Camera camera;
        public WebCamTexture webcamTexture;

        public float planeDistance = 1000;

        void OnEnable()
        {
            webcamTexture = new WebCamTexture();
            WebCamDevice[] devices = WebCamTexture.devices;

            // Requires at least one camera device; the first in the list is used.
            webcamTexture.deviceName = devices[0].name;
            float width = webcamTexture.width;
            float height = webcamTexture.height;

            Renderer renderer = subplane.GetComponent<Renderer>();
            renderer.material.mainTexture = webcamTexture;

            webcamTexture.Play();
        }


        // Update is called once per frame
        void Update()
        {
            SyncPosition();   
        }

        void SyncPosition()
        {
            float sw = Screen.width;
            float sh = Screen.height;

            float width = webcamTexture.width;
            float height = webcamTexture.height;

            subplane.transform.localPosition = new Vector3(0,0,planeDistance);
            subplane.transform.localRotation = Quaternion.Euler(0,0,-90);

            // Visible height at distance d is 2·d·tan(fov/2); with fov 60 and d 1000 that is about
            // 1155, and a 640x480 feed gives a height of about 866.
            float newWidth = planeDistance * Mathf.Tan(camera.fieldOfView * 0.5f / 180 * Mathf.PI) * 2;
            float newheight = height / width * newWidth;

            subplane.transform.localScale = new Vector3(newWidth, -newheight, 1);
        }
        
        void OnDisable()
        {
            webcamTexture.Stop ();
        }
    }
}
