/*
 * On devices whose model string contains "SM-", requests Vuforia continuous autofocus again every
 * frame; on other devices it does nothing.
 */
using UnityEngine;

public class CameraFocusMode : MonoBehaviour
{
	private bool isSamSungDevice = false;

	void Start ()
	{
		isSamSungDevice = Mirenor.TalnoDex.UnityCallMobel.GetDeviceModel().Contains("SM-");
	}
	
	void Update ()
	{
		if(isSamSungDevice)
		{
			Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
		}
	}
}
