/*
 * Stores the requested orientation mode in a static field and applies it to Screen. Portrait_Lock
 * and Landscape_Lock each pin one orientation. AutoRotation allows portrait and both landscapes
 * but not upside-down. Lock pins whichever way the screen faces at the moment of the call.
 */
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Switches the screen between the orientation modes the pages need.
    /// </summary>
    public static class ScreenAdaptive
    {
        public enum eScreenOriType
        {
            Portrait_Lock,
            Landscape_Lock,
            AutoRotation,
            Lock,
        }

        /// <summary>
        /// The mode reads Portrait_Lock before any call. curType reflects only the last requested
        /// mode, not the orientation the device is actually in.
        /// </summary>
        static eScreenOriType _curType = eScreenOriType.Portrait_Lock;

        public static eScreenOriType curType { get { return _curType; } }

        public static void SetScreenOrientation(eScreenOriType type)
        {
            _curType = type;
            switch (type)
            {
                case eScreenOriType.Portrait_Lock:
                    Screen.orientation = ScreenOrientation.Portrait;
                    break;
                case eScreenOriType.Landscape_Lock:
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    break;
                case eScreenOriType.AutoRotation:
                    // The autorotate flags are set before switching to AutoRotation, since
                    // auto-rotation only turns to the orientations these flags allow.
                    Screen.autorotateToPortrait = true;
                    Screen.autorotateToPortraitUpsideDown = false;
                    Screen.autorotateToLandscapeLeft = true;
                    Screen.autorotateToLandscapeRight = true;
                    Screen.orientation = ScreenOrientation.AutoRotation;
                    break;
                case eScreenOriType.Lock:
                    // Keeps whatever way the screen faces now.
                    Screen.orientation = Screen.width > Screen.height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
                    break;
            }
        }
    }
}
