/*
 * Wraps Everyplay screen recording. Init subscribes to Everyplay's ready, started and stopped
 * events, and the started and stopped events are forwarded to the OnRecordStarted and
 * OnRecordStopped actions set by callers. The Start, Stop, Pause and Resume methods pass straight
 * through to Everyplay, and ShowRecordPage opens the recording page with a close action.
 */
using System;
using FairyGUI;
using RalviTor.Core;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using UnityEngine.Events;

namespace Mirenor.TalnoDex
{
    public class RecordVideoMgr : Singleton<RecordVideoMgr>
    {
        public UnityAction OnRecordStarted; // 录制开始回调
        public UnityAction OnRecordStopped; // 录制停止回调

        private int maxRecordingMinutesLength = 1; // 设置录制长度

        public bool IsSupported
        {
            get { return Everyplay.IsRecordingSupported(); }
        }

        public void ShowRecordPage(Action onCloseAction)
        {
            // Each call overwrites the page's onClosePage with the given action.
            RecordVideoPage recordVideoPage = PageMgr.Instance.ShowPage<RecordVideoPage>("ARShow", "RecordVideoPage", PageShowType.Normal);
            recordVideoPage.onClosePage = onCloseAction;
        }

        /// <summary>
        /// Call once: each call adds another set of event handlers, so callers would be notified
        /// repeatedly.
        /// </summary>
        public void Init()
        {
            Debug.Log("==RecordVideoMgr Everyplay==");
            Everyplay.ReadyForRecording += OnReadyForRecording;
            Everyplay.RecordingStarted += OnRecordingStarted;
            Everyplay.RecordingStopped += OnRecordingStopped;
        }

        void OnReadyForRecording(bool enabled)
        {
            Debug.Log(">>>>>Everyplay is enabled on this device: " + enabled);
        }

        void OnRecordingStarted()
        {
            Debug.Log(">>>> Everyplay_OnRecordingStarted");
            if (OnRecordStarted != null)
            {
                OnRecordStarted();
            }
        }

        void OnRecordingStopped()
        {
            Debug.Log(">>>> Everyplay_OnRecordingStopped");
            if (OnRecordStopped != null)
            {
                OnRecordStopped();
            }
        }

        public void StartRecord()
        {
            Everyplay.StartRecording();
        }

        public void StopRecord()
        {
            Everyplay.StopRecording();
        }

        public void PauseRecord()
        {
            Everyplay.PauseRecording();
        }

        public void ResumeRecord()
        {
            Everyplay.ResumeRecording();
        }
    }

}
