/*
 * Singleton that shows and hides a loading animation object and scales it for the screen
 * orientation: the original scale in portrait, a smaller one otherwise. The original scale is read
 * in Awake and applied again on show and on each orientation change event.
 */
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class UGUIContent : MonoBehaviour
    {
        private static UGUIContent _instance;
        public static UGUIContent Instance
        {
            get { return _instance; }
        }

        private void Awake()
        {
            // Read once here as the base scale for both orientations, so taotaoSpineAnim must be
            // assigned in the Inspector.
            OriginAnimScaleSize = taotaoSpineAnim.GetComponent<RectTransform>().localScale;
            DontDestroyOnLoad(gameObject);
            // Each new instance replaces the static reference, and an older one is not destroyed.
            _instance = this;

            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.OnScreenOriChange, OnScreenOriChange, EPriority.Low);
        }

        void OnDestroy()
        {
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.OnScreenOriChange, OnScreenOriChange);
        }

        [SerializeField]
        public GameObject taotaoSpineAnim;

        [HideInInspector]
        public Vector3 OriginAnimScaleSize
        {
            get;
            private set;
        }


        public void PlayTaotaoSpineAnim()
        {
            // Scale is set only when the animation turns active, so calling this while it is
            // visible changes nothing.
            if (!taotaoSpineAnim.activeInHierarchy)
            {
                taotaoSpineAnim.SetActive(true);
                AdjustLoadingResAnim();
            }
        }

        private void AdjustLoadingResAnim()
        {
            // Orientation changes while hidden are skipped. The next PlayTaotaoSpineAnim applies
            // the right scale.
            if (taotaoSpineAnim.activeInHierarchy)
            {
                if (Screen.orientation == ScreenOrientation.Portrait)
                {
                    SetAnimScale(this.OriginAnimScaleSize);
                }
                else
                {
                    // Each axis shrinks by 0.2, so an original (1,1,1) becomes (0.8,0.8,0.8).
                    SetAnimScale(this.OriginAnimScaleSize - new Vector3(0.2f, 0.2f, 0.2f));
                }
            }
        }


        public void StopTaotaoSpineAnim()
        {
            if (taotaoSpineAnim.activeInHierarchy)
            {
                taotaoSpineAnim.SetActive(false);
            }
        }

        public void SetAnimScale(Vector3 value)
        {
            RectTransform rectTransform = taotaoSpineAnim.GetComponent<RectTransform>() as RectTransform;
            rectTransform.localScale = value;
        }

        private void OnScreenOriChange(object obj)
        {
            AdjustLoadingResAnim();
        }
    }
}
