/*
 * Tracks an AR-page task that finishes once scanned target names cover the pages listed in its
 * condition. Each event carries a target name, and a name that matches a listed page's ArTaget is
 * recorded. When the recorded count reaches the number of listed pages, the task marks itself
 * finished, removes its listener and persists. Serialize and UnSerialize carry the recorded names
 * alongside the base counter and finished flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using LitJson;
using Mirenor.TalnoDex.FairyGUIEx;


namespace Mirenor.TalnoDex
{
    [Serializable]
    public class FinishARpageTaskSaveInfo
    {
        public int id;
        public int counter;
        public bool isFinished;
        /// <summary>
        /// Recorded target names, which UnSerialize puts back into the task as they are.
        /// </summary>
        public List<string> targetNames;
    }

    public class FinishARpageTask : Task
    {
        List<string> _targetNames = new List<string>();

        public FinishARpageTask()
        {

        }

        protected override void onEvent(object obj)
        {
            if (IsFinished)
            {
                return;
            }

            string targetName = (string)obj;
            Debug.Log("FinishARpageTask.onEvent " + targetName);

            // A name already recorded is ignored, and no Save follows. A new name still leads to a
            // Save even when it matches no listed page.
            if (!_targetNames.Contains(targetName))
            {
                foreach (var kid in TaskSD.Condition.ObjectArgs)
                {
                    var ap = Singleton<HssdManager>.Instance.Data.Arpages[kid];
                    if (targetName == ap.ArTaget)
                    {
                        Debug.Log("FinishARpageTask.onEvent found page" + ap.EntryId);
                        _targetNames.Add(targetName);
                    }
                }

                // Compares the count of recorded names with the count of listed pages. For
                // example, three listed pages need three recorded names before the task finishes.
                if (_targetNames.Count >= TaskSD.Condition.ObjectArgs.Count)
                {
                    IsFinished = true;
                    int eventId = TaskSD.Condition.Event;
                    var taskEventSD = Singleton<HssdManager>.Instance.Data.Taskevents[eventId];
                    GlobalEvent.Instance.RemoveListener(taskEventSD.EventId, onEvent);
                }
                Save();
            }
        }

        public override string Serialize()
        {
            FinishARpageTaskSaveInfo info = new FinishARpageTaskSaveInfo();
            info.id = TaskSD.TaskId;
            info.counter = _counter;
            info.isFinished = IsFinished;
            info.targetNames = _targetNames;
            return JsonUtility.ToJson(info);
        }

        public override void UnSerialize(string data)
        {
            FinishARpageTaskSaveInfo info = JsonUtility.FromJson<FinishARpageTaskSaveInfo>(data);

            // Data saved for a different task id is ignored, and the in-memory state stays as it
            // was.
            if (info.id == TaskSD.TaskId)
            {
                _counter = info.counter;
                IsFinished = info.isFinished;
                _targetNames = info.targetNames;
            }
        }
    }
}
