/*
 * Screen-recording page in which start and stop buttons drive RecordVideoMgr, a label shows
 * elapsed time, and recording stops by itself after a three-minute cap. Init puts the page UI on a
 * dedicated layer and adds an EveryplayHudCamera to the stage camera. The start button stays
 * hidden until that camera reports it has finished initialising, and only then are the manager's
 * start and stop events subscribed. A stop event resets the UI and saves the video to the device
 * album. OnDispose unsubscribes, removes the layer from the stage camera and destroys the added
 * camera, while orientation is locked while the page is shown and restored when it is hidden.
 */
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Events;

namespace Mirenor.TalnoDex
{
    public class RecordVideoPage:BasePage
    {
        private FairyGUI.Controller _controller;

        private GTextField _recordTimeText;
        private GButton _startRecordBtn;

        private bool _isStartRecord;	                ///是否开始录制视频
        /// <summary>
        /// True only after the manager's started event; _isStartRecord is set as soon as the button
        /// is pressed.
        /// </summary>
        private bool _isRecording;
        private float _recordTimer;		                ///录制时间

        private const int _recordMaxTime = 15;

        ScreenAdaptive.eScreenOriType oriScreenType;
        public System.Action onClosePage;
        private int everyplayHudCameraLayer;
        private EveryplayHudCamera everyplayHudCamera;
        private bool isRegisteredCallback;

        /// <summary>
        /// Cap in seconds, derived in Init as 3 * 60 = 180.
        /// </summary>
        private float maxRecordingSecondsLength;
        /// <summary>
        /// Seconds counted toward the cap; reset to zero whenever no recording is started.
        /// </summary>
        private float curRecordingRescondsLength;
        private int maxRecordingMinutesLength = 3;

        public RecordVideoPage()
        {
        }

        public override void Init()
        {
            maxRecordingSecondsLength = maxRecordingMinutesLength * 60f;

            _controller = _rootCom.GetController("controller");
            _controller.selectedIndex = 0;

            _startRecordBtn = _rootCom.GetChild("button_record_start").asButton;
            _startRecordBtn.onClick.Set(OnBtnStartRecord);
            _rootCom.GetChild("button_record_stop").onClick.Set(OnBtnStopRecord);
            _rootCom.GetChild("button_back").onClick.Add(Close);

            _recordTimeText = _rootCom.GetChild("text_timer").asTextField;
            _recordTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 0, 0);
            everyplayHudCameraLayer = LayerMask.NameToLayer("EveryplayHudCamera");
            // Adds the layer's bit to the stage camera mask, e.g. layer 8 adds 1 << 8 = 256;
            // OnDispose clears the same bit.
            StageCamera.main.cullingMask |= 1 << everyplayHudCameraLayer;
            everyplayHudCamera = StageCamera.main.gameObject.AddComponent<EveryplayHudCamera>();
            // Moves the whole UI tree onto that layer.
            _rootCom.displayObject.gameObject.SetLayerRecursively(everyplayHudCameraLayer);

            StartCoroutine(WaitShowRecordButton());

            FairyGUIUtils.ShowToast(string.Format(LocalLanguage.MAX_RECORDING_MIN_LENGTH, maxRecordingMinutesLength));
        }

        private IEnumerator WaitShowRecordButton()
        {
            // Hidden unless the camera is already ready; the loop then checks once per frame.
            _startRecordBtn.visible = everyplayHudCamera.IsFinishInit;
            isRegisteredCallback = false;
            // If the page is disposed first, the loop ends without subscribing, and
            // isRegisteredCallback stays false so OnDispose skips the removal.
            while (!isDisposed)
            {
                if (everyplayHudCamera.IsFinishInit)
                {
                    _startRecordBtn.visible = true;
                    Singleton<RecordVideoMgr>.Instance.OnRecordStarted += OnRecordingStarted;
                    Singleton<RecordVideoMgr>.Instance.OnRecordStopped += OnRecordingStopped;
                    isRegisteredCallback = true;
                    yield break;
                }
                yield return 0;
            }
        }

        protected override void OnDispose()
        {
            if (isRegisteredCallback)
            {
                Singleton<RecordVideoMgr>.Instance.OnRecordStarted -= OnRecordingStarted;
                Singleton<RecordVideoMgr>.Instance.OnRecordStopped -= OnRecordingStopped;
            }
            StageCamera.main.cullingMask &= ~(1 << everyplayHudCameraLayer);
            if (everyplayHudCamera != null)
            {
                GameObject.Destroy(everyplayHudCamera);
            }
        }

        protected override void OnShow()
        {
            // Saved before locking so that OnHide can restore it; OnHide relies on OnShow having
            // run.
            oriScreenType = ScreenAdaptive.curType;
            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.Lock);
        }

        protected override void OnHide()
        {
            ScreenAdaptive.SetScreenOrientation(oriScreenType);
        }

        private void OnBtnStartRecord()
        {
            // Ignored while a recording is already started.
            if (!_isStartRecord)
            {
                _isStartRecord = true;
                _isRecording = false;
                _recordTimer = 0;

                _controller.selectedIndex = 1;
                Singleton<RecordVideoMgr>.Instance.StartRecord();
                //调用开始录制视频方法
            }
        }

        private void OnBtnStopRecord()
        {
            // Does nothing when no recording is started, so Close can call it unconditionally.
            if (_isStartRecord)
            {
                Singleton<RecordVideoMgr>.Instance.StopRecord();
                //调用结束录制视频方法
                _isStartRecord = false;
                _isRecording = false;

                _controller.selectedIndex = 0;
                _recordTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 0, 0);
            }
        }

        /// <summary>
        /// 录制视频开始
        /// </summary>
        private void OnRecordingStarted()
        {
            _isRecording = true;
        }

        /// <summary>
        /// 录制视频结束
        /// </summary>
        private void OnRecordingStopped()
        {
            // Runs on the manager's stop event, including stops requested from this page, and is
            // the only place where SaveVideo is called.
            _isRecording = false;
            _isStartRecord = false;

            _controller.selectedIndex = 0;
            _recordTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 0, 0);
            SaveVideo();
        }

        public override void Update()
        {
            if (_isStartRecord)
            {
                // Example: _recordTimer 3725.4 gives hour 1, minute (125.4 / 60) = 2 and second
                // 5.4 floored to 5, shown as 01:02:05.
                _recordTimer += Time.deltaTime;
                int hour = Mathf.FloorToInt(_recordTimer / 3600);
                int minute = Mathf.FloorToInt((_recordTimer - hour * 3600) / 60);
                int second = Mathf.FloorToInt((_recordTimer - hour * 3600 - minute * 60));
                _recordTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
            }

            if (_isStartRecord)
            {
                curRecordingRescondsLength += Time.deltaTime;
                // Past 180 seconds the recording is stopped as if the button had been pressed, and
                // the counter restarts at zero.
                if (curRecordingRescondsLength > maxRecordingSecondsLength)
                {
                    OnBtnStopRecord();
                    curRecordingRescondsLength = 0;
                }
            }
            else
            {
                curRecordingRescondsLength = 0;
            }
        }

        private void Close()
        {
            // Ends any active recording before the page is removed; onClosePage runs last, and
            // only if it is set.
            OnBtnStopRecord();
            PageMgr.Instance.RemovePage(this);
            if (onClosePage != null)
            {
                onClosePage();
            }
        }

        private void SaveVideo()
        {
            // Hands the recorded video to the native side for the album, then shows the saved
            // notice.
            UnityCallMobel.AddVedioToMobelPhoto();
            FairyGUIUtils.ShowConfirmTipsPanel(null, LocalLanguage.VedioRecord_Saved);
        }
    }

}
