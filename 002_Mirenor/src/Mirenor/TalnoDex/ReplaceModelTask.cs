/*
 * Tracks a role-model task that finishes once every role listed in its condition has been changed.
 * Each event carries a role id, and an id matching a listed role's RoleId is recorded once. When
 * the recorded count reaches the number of listed roles, the task finishes, removes its listener
 * and persists the recorded ids.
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
    public class ReplaceModelTaskSaveInfo
    {
        public int id;
        public int counter;
        public bool isFinished;
        public List<int> replacedRoleIds;
    }
    public class ReplaceModelTask : Task
    {
        List<int> _replacedRoleIds = new List<int>();

        public ReplaceModelTask()
        {

        }

        protected override void onEvent(object obj)
        {
            if (IsFinished == false)
            {
                int roleId = (int)obj;
                foreach (var rId in TaskSD.Condition.ObjectArgs)
                {
                    var role = Singleton<HssdManager>.Instance.Data.Roles[rId];
                    // The Contains check keeps each role id at most once, so repeated events for
                    // one role do not advance the task.
                    if (roleId == role.RoleId && !_replacedRoleIds.Contains(roleId))
                    {
                        _replacedRoleIds.Add(roleId);
                    }
                }

                if (_replacedRoleIds.Count >= TaskSD.Condition.ObjectArgs.Count)
                {
                    IsFinished = true;
                    int eventId = TaskSD.Condition.Event;
                    var taskEventSD = Singleton<HssdManager>.Instance.Data.Taskevents[eventId];
                    GlobalEvent.Instance.RemoveListener(taskEventSD.EventId, onEvent);
                }
                // Every event while the task is unfinished triggers a Save, even one whose id
                // matched no listed role.
                Save();
            }
        }

        public override string Serialize()
        {
            ReplaceModelTaskSaveInfo info = new ReplaceModelTaskSaveInfo();
            info.id = TaskSD.TaskId;
            info.counter = _counter;
            info.isFinished = IsFinished;
            info.replacedRoleIds = _replacedRoleIds;
            return JsonUtility.ToJson(info);
        }

        public override void UnSerialize(string data)
        {
            ReplaceModelTaskSaveInfo info = JsonUtility.FromJson<ReplaceModelTaskSaveInfo>(data);

            if (info.id == TaskSD.TaskId)
            {
                // The base counter is restored, but this task's event handler never advances it.
                _counter = info.counter;
                IsFinished = info.isFinished;
                _replacedRoleIds = info.replacedRoleIds;
            }
        }
    }
}
