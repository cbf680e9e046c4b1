/*
 * Maps each PageComponentType to a new instance of its concrete PageComponent subclass;
 * BasePage.SwitchComponent calls this and then assigns the page before calling Create.
 */
namespace Mirenor.TalnoDex
{
	public static class PageComponentFactory
	{
		public static PageComponent Create(PageComponentType type)
		{
			switch (type)
			{
                // None returns null without logging, which leaves the page with no component.
                case PageComponentType.None:
				    return null;

				case PageComponentType.ARPage_Normal:
					return new ARPageCom_Normal();

				case PageComponentType.ARPage_UV:
					return new ARPageCom_UV();

				case PageComponentType.ARPage_GetUV:
					return new ARPageCom_GetUV();

                case PageComponentType.CapturePage_Photo:
                    return new CapturePageCom_Photo();

                case PageComponentType.CapturePage_UV:
                    return new CapturePageCom_UV();

                case PageComponentType.ARCameraPage_Client:
                    return new ArCameraPageCom_Client();

                case PageComponentType.ARCameraPage_Network:
                    return new ArCameraPageCom_Network();

				// Values with no mapping log an error and also return null.
				default:
					UnityEngine.Debug.LogError(">>>>>>Create Page Component Error, please create a c# class for the component!!!");
					return null;
			}
		}

		
	}

}
