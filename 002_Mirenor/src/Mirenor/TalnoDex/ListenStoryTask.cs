/*
 * Tracks a story-listening task that counts distinct stories heard from the books named in its
 * condition. Each event carries a story key, and the text before the first '#' must equal the
 * BookId of one of those books. A key not seen before raises the counter, and reaching VarGoal
 * marks the task finished, removes its listener and persists it. Heard keys are saved as a list
 * and rebuilt into the dictionary on load.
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
    public class ListenStoryTaskSaveInfo
    {
        public int id;
        public int counter;
        public bool isFinished;
        public List<string> listendStories;
    }

    public class ListenStoryTask : Task
    {
        /// <summary>
        /// Keys of stories already counted. Every value written is true, so a key's presence is
        /// what marks a story as counted.
        /// </summary>
        Dictionary<string, bool> _listendStories = new Dictionary<string, bool>();

        public ListenStoryTask()
        {

        }

        protected override void onEvent(object obj)
        {
            if (IsFinished == false)
            {
                string storyKey = (string)obj;
                Debug.Log("@1 ListenStoryTaskSaveInfo  " + storyKey);
                var bookidPageid = storyKey.Split('#');
                bool gotit = false;
                // A key without a '#' splits into one part and never counts. For "12#3", bookidStr
                // is "12" and matches a book whose BookId is 12.
                if (bookidPageid.Length >= 2)
                {
                    string bookidStr = bookidPageid[0];

                    int bookIdInt = -1;
                    foreach (var bookid in TaskSD.Condition.ObjectArgs)
                    {
                        bookIdInt = Singleton<HssdManager>.Instance.Data.Books[bookid].BookId;
                        Debug.Log("@2 ListenStoryTaskSaveInfo  " + bookIdInt + "/" + bookidStr);
                        // The comparison is by text, so a part such as "012" does not match BookId
                        // 12.
                        if (bookIdInt.ToString().Equals(bookidStr))
                        {
                            gotit = true;
                            break;
                        }
                    }
                }
                if (gotit)
                {
                    // A repeat key falls through without touching the counter or saving, so each
                    // story counts once.
                    if (!_listendStories.ContainsKey(storyKey) || (_listendStories.ContainsKey(storyKey) && _listendStories[storyKey] == false))
                    {
                        _listendStories[storyKey] = true;
                        _counter++;
                        Debug.Log("@3 ListenStoryTaskSaveInfo  " + _counter);
                        if (_counter >= TaskSD.Condition.VarGoal)
                        {
                            IsFinished = true;
                            int eventId = TaskSD.Condition.Event;
                            var taskEventSD = Singleton<HssdManager>.Instance.Data.Taskevents[eventId];
                            GlobalEvent.Instance.RemoveListener(taskEventSD.EventId, onEvent);
                        }
                        Save();
                    }
                }
            }
        }

        public override string Serialize()
        {
            ListenStoryTaskSaveInfo info = new ListenStoryTaskSaveInfo();
            info.id = TaskSD.TaskId;
            info.counter = _counter;
            info.isFinished = IsFinished;
            info.listendStories = new List<string>();
            foreach (var keyValue in _listendStories)
            {
                info.listendStories.Add(keyValue.Key);
            }
            return JsonUtility.ToJson(info);
        }

        public override void UnSerialize(string data)
        {
            ListenStoryTaskSaveInfo info = JsonUtility.FromJson<ListenStoryTaskSaveInfo>(data);
            if (info.id == TaskSD.TaskId)
            {
                // The counter comes back from its saved value and is not recomputed from the
                // number of saved keys.
                _counter = info.counter;
                IsFinished = info.isFinished;
                _listendStories.Clear();
                foreach (var s in info.listendStories)
                {
                    _listendStories[s] = true;
                }
            }
        }
    }
}
