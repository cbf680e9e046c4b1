/*
 * Scans QR codes from the Vuforia camera feed. After a delay, the camera is switched to grayscale
 * frames, and then Update decodes at most one frame per timer interval with ZXing and dispatches
 * the decoded text as a global event. After a successful read, scanning pauses until the resume
 * event is raised. On destroy, the listener is removed and the frame format is handed back to the
 * AR handler.
 */
using UnityEngine;
using System.Collections;
using ZXing;
using System;
using Mirenor.TalnoDex;
using Vuforia;



[AddComponentMenu("System/VuforiaScanner")]
public class VuforiaQRCode : MonoBehaviour
{

    void Awake()
    {
        GlobalEvent.Instance.AddListener((int)EGlobalEvent.EVENT_QR_CODE_RESUME_SCANNER, ResumeScanner, EPriority.Low);
    }

    private bool scanEnable = true;
    void ResumeScanner(object obj)
    {
        this.scanEnable = true;
    }

    private bool cameraInitialized;

    private Countdown countdown;

    private BarcodeReader barCodeReader;

    public Action<string> ScanResultCallback = null;

    // Use this for initialization
    void Start()
    {
        // The 1 second interval limits the costly decode to roughly once per second.
        countdown = new Countdown(Time.time, 1.0f);
        barCodeReader = new BarcodeReader();


        StartCoroutine(InitializeCamera());
    }

    void OnDestroy()
    {
        SingletonComponent<VuforiaARHandler>.Instance.SetCameraFrameFormat();
        GlobalEvent.Instance.RemoveListener((int)EGlobalEvent.EVENT_QR_CODE_RESUME_SCANNER, ResumeScanner);
    }

    IEnumerator InitializeCamera()
    {
        // Waits for the camera to start
        yield return new WaitForSeconds(1.25f);

        // Sets up the pixel format for the camera image
        bool isFrameFormatSet = CameraDevice.Instance.SetFrameFormat(Image.PIXEL_FORMAT.GRAYSCALE, true);

        Debug.Log(string.Format("FormatSet : {0}", isFrameFormatSet));

        // Indicates all initialization is complete
        cameraInitialized = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The checks go from cheapest to most expensive: camera ready, scanning enabled, then the
        // timer, which resets only when it lets a scan through.
        if (false == cameraInitialized)
        {
            return;
        }

        if (false == scanEnable)
            return;

        //wait until the countdown is over
        if (false == countdown.IfCountdownOverThenFlush())
        {
            return;
        }

        var cameraFeed = CameraDevice.Instance.GetCameraImage(Image.PIXEL_FORMAT.GRAYSCALE);

        if (null == cameraFeed)
        {
            Debug.Log("cameraFeed is null!");
            return;
        }

        //GRAYSCALE
        var data = barCodeReader.Decode(cameraFeed.Pixels, cameraFeed.BufferWidth, cameraFeed.BufferHeight, RGBLuminanceSource.BitmapFormat.Gray8);

        if (null != data)
        {
            // Blocks further decodes until ResumeScanner sets the flag again, so each code found
            // is reported only once.
            scanEnable = false;


            //stop scanner,call back
            GlobalEvent.Instance.Dispatch((int)EGlobalEvent.EVENT_QR_CODE_SCAN_RESULT, data.Text);
        }
    }
}
