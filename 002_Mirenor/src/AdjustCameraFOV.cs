/*
 * Sets the attached camera's field of view from the gap between a reference aspect ratio and the
 * screen's, in Awake and whenever Update sees a new screen width.
 */
using UnityEngine;

public class AdjustCameraFOV : MonoBehaviour
{
	[SerializeField]
	public Vector2 referenceScreenSize = new Vector2(1080, 1920);
	[SerializeField]
	public float referenceFOV = 60;
	[SerializeField]
	public float factor = 1;

	private Camera camera;
	private float referenceScreenRatio;
	
	private int lastScreenWidth;

	private void Awake()
	{
		camera = GetComponent<Camera>();
		referenceScreenRatio = referenceScreenSize.x / referenceScreenSize.y;
		AdjustFOV();
	}

	private void Update()
	{
		if(lastScreenWidth != Screen.width)
		{
			AdjustFOV();
			lastScreenWidth = Screen.width;
		}
	}

	private void AdjustFOV()
	{
		float currentScreenRatio = (float)Screen.width / (float)Screen.height;
		// Example: reference 1080x1920 (0.5625) on a 1920x1080 screen (about 1.778) with factor 1
		// gives 60 + (0.5625 - 1.778), about 58.8.
		camera.fieldOfView = referenceFOV + factor * (referenceScreenRatio - currentScreenRatio);
	}
}
