/*
 * Controls the splash scene. It hides the native Android splash after half a second, then loads
 * scene index 1 when the intro video ends or after six seconds, whichever comes first. A shared
 * flag makes sure only one of those two paths loads the scene, and the video player is stopped and
 * its texture released when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mirenor.TalnoDex;
using UnityEngine.SceneManagement;

namespace Mirenor.Plugins.Splash
{
    public class PTSplash : MonoBehaviour
    {
        MediaPlayerCtrl scrMedia;
        /// <summary>
        /// Set by whichever path loads first, so the other path returns without loading the scene
        /// again.
        /// </summary>
        bool hasFinish = false;

        private void Start()
        {
            Invoke("HideSplash", 0.5f);
            scrMedia = GameObject.Find("VideoManager").GetComponent<MediaPlayerCtrl>();
            GameObject.Find("VideoManager").GetComponent<MediaPlayerCtrl>().OnEnd += OnEnd;
            Invoke("GoToNextScene", 6f);
        }

        void HideSplash()
        {
            PTAndroidInterface.Instance.CallMethod("hideMirenorSplash");
        }

        private void GoToNextScene()
        {
            if (hasFinish)
                return;
            hasFinish = true;
            Debug.Log("bbbbbbb>>>>>>>>>>>>>>>>>>>2222222222");
            SceneManager.LoadScene(1);
        }

        void OnEnd()
        {
            Debug.Log("bbbbbbb>>>>>>>>>>>>>>>>>>>");
            if (hasFinish)
                return;
            hasFinish = true;
            SceneManager.LoadScene(1);
        }

        void Update()
        {

        }

        void OnDestroy()
        {
            this.scrMedia.Stop();
            this.scrMedia.DeleteVideoTexture();
        }
    }
}
