/*
 * Holds the task model and the manager that builds, persists and syncs tasks. A Task pairs static
 * data (TaskSD) with server info (Info): local progress lives in IsFinished and a counter saved
 * per user to a file, while IsDone comes from the server list. TaskManager rebuilds all tasks on
 * each login change, loading saved progress and subscribing unfinished tasks to their trigger
 * event. RequestTaskList then fetches server info, attaches it to tasks by id and marks the book
 * ready.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.Http;
using UnityEngine;
using Mirenor.Passport;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Save-file shape for tasks with no extra progress. Subclasses write their own shape, which
    /// starts with the same three fields.
    /// </summary>
    [Serializable]
    public class TaskSaveInfo
    {
        public int id;
        public int counter;
        public bool isFinished;
    }


    /// <summary>
    /// One entry of the server task list. JsonUtility fills these fields by matching their names to
    /// the response keys.
    /// </summary>
    [Serializable]
    public class TaskInfo
    {
        public int id;
        public int book_id;
        public string name;
        public int score;
        public string type;
        public bool is_done;
    }

    /// <summary>
    /// Base task that counts raw trigger events until the condition's VarGoal. Subclasses replace
    /// onEvent to count only matching events.
    /// </summary>
    public class Task
    {
        public TaskSD TaskSD { get; set; }
        public TaskInfo Info { get; set; }
        public bool IsFinished { get; set; }
        /// <summary>
        /// Server-side completion. It reads false until a task list response or a successful
        /// GetReward sets Info.
        /// </summary>
        public bool IsDone { get { return Info != null && Info.is_done; } }

        protected int _counter;

        public virtual void Init()
        {
        }

        /// <summary>
        /// The trigger event id is looked up in the Taskevents table by the condition's Event key.
        /// Finished tasks are not subscribed.
        /// </summary>
        public virtual void RegisterListener()
        {
            if (IsFinished == false)
            {
                int eventId = TaskSD.Condition.Event;
                var taskEventSD = Singleton<HssdManager>.Instance.Data.Taskevents[eventId];
                GlobalEvent.Instance.AddListener(taskEventSD.EventId, onEvent);
            }
        }

        /// <summary>
        /// Unsubscribes without checking IsFinished. OnLogin calls this for every old task before
        /// discarding it.
        /// </summary>
        public void UnRegisterListener()
        {
            int eventId = TaskSD.Condition.Event;
            var taskEventSD = Singleton<HssdManager>.Instance.Data.Taskevents[eventId];
            GlobalEvent.Instance.RemoveListener(taskEventSD.EventId, onEvent);
        }

        protected virtual void onEvent(object obj)
        {
            if (IsFinished == false)
            {
                _counter++;
                // With VarGoal 3, the third event finishes the task and removes its listener, so
                // later events no longer reach it.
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

        /// <summary>
        /// Posts the task id to the done-task endpoint. Only a verified response marks Info done,
        /// runs the callback and shows a toast with the task's score; on error it only logs, and
        /// the callback is not run.
        /// </summary>
        public void GetReward(Action callback)
        {
            var request = new HttpRequest(Singleton<NetWorkAddress>.Instance.DoneTaskListURL,
                new HttpResponse(this, (response) =>
                {
                    // 对http返回包做检验 LitJson => json.data
                    JsonData json;
                    string error = response.ResultVerify(out json);
                    if (string.IsNullOrEmpty(error))
                    {
                        if (Info != null)
                            Info.is_done = true;
                        callback();
                        FairyGUIUtils.ShowToast(string.Format("{0} +{1}", LocalLanguage.Score, Info.score));
                    }
                    else
                    {
                        Debug.Log("error = " + error);
                    }
                }));

            var form = Singleton<NetWorkDataForm>.Instance.GetBaseParameter();
            form.AddField("task_id", TaskSD.TaskId);
            request.AddForm(form);

            request.SendRequest();
        }

        public void Save()
        {
            // The file name joins the user's uid and the task id after the save path. For uid 42
            // and task 7, the save path gets 42_task_7.info appended, so each user keeps separate
            // progress.
            string path = ResPathsDefine.TaskSaveFilePath;
            if (Directory.Exists(path) == false)
            {
                Directory.CreateDirectory(path);
            }
            path = path+PassportDataMgr.Instance.Data.UId+"_";
            path += "task_" + TaskSD.TaskId + ".info";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.WriteAllText(path, Serialize());
        }

        /// <summary>
        /// Builds the same path as Save. A missing file leaves the task at its defaults, and a file
        /// holding another task id is ignored by UnSerialize.
        /// </summary>
        public void Load()
        {
            string path = ResPathsDefine.TaskSaveFilePath+PassportDataMgr.Instance.Data.UId + "_";
            path += "task_" + TaskSD.TaskId + ".info";
            if (File.Exists(path))
            {
                string infoStr = File.ReadAllText(path);
                UnSerialize(infoStr);
            }
        }

        public virtual string Serialize()
        {
            TaskSaveInfo info = new TaskSaveInfo();
            info.id = TaskSD.TaskId;
            info.counter = _counter;
            info.isFinished = IsFinished;
            return JsonUtility.ToJson(info);
        }

        public virtual void UnSerialize(string data)
        {
            TaskSaveInfo info = JsonUtility.FromJson<TaskSaveInfo>(data);
            if (info.id == TaskSD.TaskId)
            {
                _counter = info.counter;
                IsFinished = info.isFinished;
            }
        }
    }

    public class TaskListResponse
    {
        public int http_code;
        public TaskInfo[] data;
    }

    public class TaskManager : Singleton<TaskManager>
    {
        /// <summary>
        /// Tasks by TaskId, created on the first OnLogin and rebuilt on each later one.
        /// </summary>
        Dictionary<int, Task> _tasks;
        /// <summary>
        /// Set while a task list request is in flight, so overlapping calls send no second request.
        /// </summary>
        bool _isRequesting;
        Action _readyCallback;
        Dictionary<int, bool> _isReadys = new Dictionary<int, bool>();//<bookId,task is ready from server >

        /// <summary>
        /// A negative book id stands for the current book from BookManager. An id never stored
        /// reads as false.
        /// </summary>
        public bool GetIsReady(int bookId = -1)
        {
            if (bookId < 0)
            {
                bookId = BookManager.Instance.CurBookID;
            }
            if (_isReadys.ContainsKey(bookId) == false)
            {
                return false;
            }
            return _isReadys[bookId];
        }


        /// <summary>
        /// Same negative-id rule as GetIsReady. The value is stored whether or not the id was
        /// seeded by init.
        /// </summary>
        public void SetIsReady(int bookId = -1, bool ready = true)
        {
            if (bookId < 0)
            {
                bookId = BookManager.Instance.CurBookID;
            }
            if (_isReadys.ContainsKey(bookId) == false)
            {
                _isReadys.Add(bookId, ready);
            }
            _isReadys[bookId] = ready;
        }

        /// <summary>
        /// Seeds a false ready flag for every known book. It builds tasks at once when a login is
        /// already cached, then rebuilds them on each LOGIN_CHANGED event.
        /// </summary>
        public void init()
        {

            foreach (var pair in Singleton<HssdManager>.Instance.Data.Books)
            {
                if (_isReadys.ContainsKey(pair.Value.BookId) == false)
                {
                    _isReadys.Add(pair.Value.BookId, false);
                }
            }


            if (PassportDataMgr.Instance.Cached)
            {
                OnLogin(null);
            }
            GlobalEvent.Instance.AddListener(GlobalEventId.LOGIN_CHANGED, OnLogin);
        }

        /// <summary>
        /// Drops the server info of every task, so IsDone reads false. It also forgets all
        /// readiness flags, so GetIsReady returns false until the next task list response.
        /// </summary>
        public void Reset()
        {
            if (_tasks == null)
                return;

            foreach (int id in _tasks.Keys)
            {
                _tasks[id].Info = null;
            }
            _isReadys.Clear();
        }

        /// <summary>
        /// Rebuilds every task for the uid now cached and loads that user's saved progress.
        /// Listeners of tasks built earlier are removed first.
        /// </summary>
        private void OnLogin(object obj)
        {
            if (_tasks == null)
            {
                _tasks = new Dictionary<int, Task>();
            }
            foreach (var oldTask in _tasks.Values)
            {
                oldTask.UnRegisterListener();
            }
            _tasks.Clear();
            var data = Singleton<HssdManager>.Instance.Data;
            foreach (var pair in data.Tasks)
            {
                // Load runs before RegisterListener, so a task saved as finished is never
                // subscribed.
                var task = TaskFactory(pair.Value);
                task.Load();
                task.RegisterListener();
                _tasks.Add(pair.Value.TaskId, task);
            }
        }

        /// <summary>
        /// book页面任务获取
        /// </summary>
        /// <param name="bookId"></param>
        /// <param name="callback"></param>
        public void RequestTaskList(int bookId, Action callback)
        {
            // While a request is in flight, a second call sends nothing and only replaces the
            // callback. The pending response then runs the newest callback but marks the book id
            // of the first call ready.
            if (_isRequesting == false)
            {
                _isRequesting = true;
                HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.GetTaskListURL(),
                    new HttpResponse(this, (response) =>
                    {
                        RequestTaskListCallback(response, bookId);
                    }));
                request.AddForm(Singleton<NetWorkDataForm>.Instance.GetBaseParameter(bookId));
                request.SendRequest();
            }
            _readyCallback = callback;
        }

        /// <summary>
        /// 在书城页任务获取
        /// </summary>
        /// <param name="callback"></param>
        public void RequestTaskList(Action callback)
        {
            if (_isRequesting == false)
            {
                _isRequesting = true;
                HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.GetTaskListURL(),
                    new HttpResponse(this, (response) =>
                    {
                        RequestTaskListCallback(response);
                    }));
                request.AddForm(Singleton<NetWorkDataForm>.Instance.GetBaseParameter());
                request.SendRequest();
            }
            _readyCallback = callback;
        }

        private void RequestTaskListCallback(HttpResponse response, int bookid = -1)
        {
            // The in-flight flag is cleared before any check, so a failed response still allows
            // the next request.
            _isRequesting = false;
            if (bookid < 0)
            {
                bookid = BookManager.Instance.CurBookID;
            }

            JsonData json;
            string error = response.ResultVerify(out json);
            if (string.IsNullOrEmpty(error))
            {
                var infos = json;
                if (infos != null)
                {
                    Debug.Log("infos = " + infos.ToJson());
                    TaskListResponse taskInfos = JsonUtility.FromJson<TaskListResponse>(infos.ToJson());
                    // Entries whose ids are not in _tasks are skipped. Tasks absent from the
                    // response keep their previous Info.
                    foreach (var info in taskInfos.data)
                    {
                        if (_tasks.ContainsKey(info.id) == true)
                        {
                            var task = _tasks[info.id] as Task;
                            task.Info = info;
                        }
                    }
                    SetIsReady(bookid, true);
                    // The callback stays stored after this call, so a later response runs it again
                    // unless a new request replaces it.
                    if (_readyCallback != null)
                    {
                        _readyCallback();
                    }
                }
                else
                {
                    Debug.Log("data字段不存在");
                }
            }
            else
            {
                Debug.Log("error = " + error);
            }
        }

        /// <summary>
        /// Chooses the task class by the trigger event. Story, role-shape and AR-page events get
        /// their own counting rules; every other event uses the base counter. Init runs after
        /// TaskSD is set.
        /// </summary>
        public Task TaskFactory(TaskSD taskSD)
        {
            int eventId = taskSD.Condition.Event;

            var taskEventSD = Singleton<HssdManager>.Instance.Data.Taskevents[eventId];
            Task task = null;
            switch (taskEventSD.EventId)
            {
                case GlobalEventId.LISTEN_STORY_ENDED:
                    task = new ListenStoryTask();
                    break;
                case GlobalEventId.CHANGE_ROLE_SHAPE:
                    task = new ReplaceModelTask();
                    break;
                case GlobalEventId.SHOW_ALL_AR_TASK:
                    task = new FinishARpageTask();
                    break;
                default:
                    task = new Task();
                    break;
            }

            task.TaskSD = taskSD;
            task.Init();
            return task;
        }

        /// <summary>
        /// 获取当前书的当前类型任务
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public Task getCurrentTask(int bookId, TaskCategorySD category)
        {
            // Finds the book by BookId and takes only the first of its queues whose category
            // matches, returning that queue's first task not yet done on the server. If every task
            // in the queue is done, the last one is returned, and with no matching book or queue
            // the result is null. For a queue [A done, B not done] the result is B; for [A done, B
            // done] it is also B.
            Task task = null;
            foreach (var pair in Singleton<HssdManager>.Instance.Data.Books)
            {
                if (pair.Value.BookId == bookId)
                {
                    foreach (var tqId in pair.Value.TaskQueues)
                    {
                        var taskQueueSD = Singleton<HssdManager>.Instance.Data.Taskqueues[tqId];
                        if (taskQueueSD.Category == category)
                        {
                            foreach (var tId in taskQueueSD.TaskList)
                            {
                                var taskSD = Singleton<HssdManager>.Instance.Data.Tasks[tId];
                                task = _tasks[taskSD.TaskId] as Task;
                                if (task.IsDone == false)
                                {
                                    return task;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            return task;
        }

        public Task getSignInTask()
        {
            // Looks up the sign-in task by its fixed id. The dictionary indexer throws when no
            // such task was built, for example before any login.
            return _tasks[Const.SIGN_IN_TASK_ID];
        }
    }
}
