// Stand-in for Behavior Designer (BehaviorDesigner.Runtime, BehaviorDesigner.Runtime.Tasks): behaviour
// components, their shared variables and events, and the BehaviorManager that ticks enabled trees.
// A tree here is its root Task: each tick runs Task.OnUpdate until it returns Success or Failure.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract class Task
    {
        public string FriendlyName = string.Empty;
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnEnd() { }
    }
}

namespace BehaviorDesigner.Runtime
{
    public enum UpdateIntervalType { EveryFrame, SpecifySeconds }

    public class SharedVariable
    {
        public string Name;
        object value;
        public virtual object GetValue() { return value; }
        public virtual void SetValue(object v) { value = v; }
    }

    public class BehaviorSource
    {
        public string behaviorName = "Behavior";
        public string behaviorDescription = string.Empty;
        public Task RootTask;
        public List<SharedVariable> Variables = new List<SharedVariable>();

        public SharedVariable GetVariable(string name) { return Variables.Find(v => v.Name == name); }
        public void SetVariable(string name, SharedVariable item)
        {
            item.Name = name;
            int i = Variables.FindIndex(v => v.Name == name);
            if (i < 0) Variables.Add(item);
            else Variables[i] = item;
        }
        public List<Task> GetAllTasks()
        {
            // Only the root task is returned here, where Behavior Designer lists every task of the
            // tree. So FindTaskWithName finds nothing below the root in this stub.
            return RootTask == null ? new List<Task>() : new List<Task> { RootTask };
        }
    }

    public class ExternalBehavior : ScriptableObject
    {
        public BehaviorSource BehaviorSource = new BehaviorSource();
    }

    // A coroutine a task runs on its behaviour; reports its end back to the behaviour.
    public class TaskCoroutine
    {
        readonly Behavior parent;
        readonly IEnumerator inner;
        readonly string name;
        bool stopped;
        public Coroutine Coroutine { get; private set; }

        public TaskCoroutine(Behavior parent, IEnumerator inner, string name)
        {
            this.parent = parent;
            this.inner = inner;
            this.name = name;
            Coroutine = parent.StartCoroutine(Run());
        }
        IEnumerator Run()
        {
            while (!stopped && inner != null && inner.MoveNext()) yield return inner.Current;
            parent.TaskCoroutineEnded(this, name);
        }
        public void Stop() { stopped = true; }
    }

    public abstract class Behavior : MonoBehaviour
    {
        public enum GizmoViewMode { Selected }
        public delegate void BehaviorHandler(Behavior behavior);

        public event BehaviorHandler OnBehaviorStart;
        public event BehaviorHandler OnBehaviorRestart;
        public event BehaviorHandler OnBehaviorEnd;

        public GizmoViewMode gizmoViewMode = GizmoViewMode.Selected;
        public bool showBehaviorDesignerGizmo = true;
        public bool StartWhenEnabled = true;
        public bool PauseWhenDisabled;
        public bool RestartWhenComplete;
        public bool LogTaskChanges;
        public int Group;
        public bool ResetValuesOnRestart;
        public bool HasInheritedVariables;
        public TaskStatus ExecutionStatus = TaskStatus.Inactive;

        BehaviorSource source = new BehaviorSource();
        ExternalBehavior external;
        readonly bool[] hasEvent = new bool[12];
        readonly Dictionary<string, Delegate> events = new Dictionary<string, Delegate>();
        readonly Dictionary<string, List<TaskCoroutine>> coroutines = new Dictionary<string, List<TaskCoroutine>>();
        Dictionary<string, object> resetValues;
        internal bool paused;

        public ExternalBehavior ExternalBehavior
        {
            get { return external; }
            set { external = value; if (value != null) source = value.BehaviorSource; }
        }
        public string BehaviorName { get { return source.behaviorName; } set { source.behaviorName = value; } }
        public string BehaviorDescription { get { return source.behaviorDescription; } set { source.behaviorDescription = value; } }
        public bool[] HasEvent { get { return hasEvent; } }

        public BehaviorSource GetBehaviorSource() { return source; }
        public void SetBehaviorSource(BehaviorSource s) { source = s; }
        public UnityEngine.Object GetObject() { return this; }
        public string GetOwnerName() { return gameObject.name; }

        public void Start()
        {
            if (StartWhenEnabled) EnableBehavior();
        }
        public void EnableBehavior()
        {
            CreateBehaviorManager();
            BehaviorManager.instance.EnableBehavior(this);
        }
        public void DisableBehavior() { DisableBehavior(false); }
        public void DisableBehavior(bool pause)
        {
            if (BehaviorManager.instance != null) BehaviorManager.instance.DisableBehavior(this, pause);
        }
        public void OnEnable()
        {
            if (BehaviorManager.instance != null && paused) BehaviorManager.instance.EnableBehavior(this);
        }
        public void OnDisable() { DisableBehavior(PauseWhenDisabled); }
        public void OnDestroy()
        {
            if (BehaviorManager.instance != null) BehaviorManager.instance.DestroyBehavior(this);
        }

        public SharedVariable GetVariable(string name) { return source.GetVariable(name); }
        public void SetVariable(string name, SharedVariable item) { source.SetVariable(name, item); }
        public void SetVariableValue(string name, object value)
        {
            SharedVariable v = GetVariable(name);
            if (v == null) SetVariable(name, v = new SharedVariable());
            v.SetValue(value);
        }
        public List<SharedVariable> GetAllVariables() { return source.Variables; }
        /// <summary>
        /// This does nothing here, where Behavior Designer deserializes the tree's tasks and
        /// variables.
        /// </summary>
        public void CheckForSerialization() { }

        /// <summary>
        /// The collision and trigger callbacks do nothing here, where Behavior Designer passes them
        /// on to the tree's tasks.
        /// </summary>
        public void OnCollisionEnter(Collision collision) { }
        public void OnCollisionExit(Collision collision) { }
        public void OnTriggerEnter(Collider other) { }
        public void OnTriggerExit(Collider other) { }
        public void OnCollisionEnter2D(Collision2D collision) { }
        public void OnCollisionExit2D(Collision2D collision) { }
        public void OnTriggerEnter2D(Collider2D other) { }
        public void OnTriggerExit2D(Collider2D other) { }
        public void OnControllerColliderHit(ControllerColliderHit hit) { }
        /// <summary>
        /// No gizmo is drawn here, where Behavior Designer draws its icon when
        /// showBehaviorDesignerGizmo is set.
        /// </summary>
        public void OnDrawGizmos() { }
        public void OnDrawGizmosSelected() { }

        public Task FindTaskWithName(string friendlyName) { return source.GetAllTasks().Find(t => t.FriendlyName == friendlyName); }
        public List<Task> FindTasksWithName(string friendlyName) { return source.GetAllTasks().FindAll(t => t.FriendlyName == friendlyName); }
        public List<Task> GetActiveTasks() { return BehaviorManager.instance == null ? null : BehaviorManager.instance.GetActiveTasks(this); }

        public Coroutine StartTaskCoroutine(Task task, string methodName) { return StartTaskCoroutine(task, methodName, null); }
        public Coroutine StartTaskCoroutine(Task task, string methodName, object value)
        {
            MethodInfo m = task.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) throw new ArgumentException("Unable to start coroutine " + methodName + ": method not found");
            IEnumerator e = (IEnumerator)m.Invoke(task, m.GetParameters().Length == 0 ? new object[0] : new object[] { value });
            List<TaskCoroutine> list;
            if (!coroutines.TryGetValue(methodName, out list)) coroutines[methodName] = list = new List<TaskCoroutine>();
            TaskCoroutine tc = new TaskCoroutine(this, e, methodName);
            list.Add(tc);
            return tc.Coroutine;
        }
        public void StopTaskCoroutine(string methodName)
        {
            List<TaskCoroutine> list;
            if (coroutines.TryGetValue(methodName, out list)) list.ForEach(c => c.Stop());
        }
        public void StopAllTaskCoroutines()
        {
            foreach (List<TaskCoroutine> list in coroutines.Values) list.ForEach(c => c.Stop());
        }
        public void TaskCoroutineEnded(TaskCoroutine taskCoroutine, string methodName)
        {
            List<TaskCoroutine> list;
            if (coroutines.TryGetValue(methodName, out list)) list.Remove(taskCoroutine);
        }

        public void OnBehaviorStarted() { if (OnBehaviorStart != null) OnBehaviorStart(this); }
        public void OnBehaviorRestarted() { if (OnBehaviorRestart != null) OnBehaviorRestart(this); }
        public void OnBehaviorEnded() { if (OnBehaviorEnd != null) OnBehaviorEnd(this); }

        public void RegisterEvent(string name, Action handler)
        {
            Delegate d;
            events.TryGetValue(name, out d);
            events[name] = Delegate.Combine(d, handler);
        }
        public void SendEvent(string name)
        {
            Delegate d;
            if (events.TryGetValue(name, out d) && d != null) ((Action)d)();
        }
        public void UnregisterEvent(string name, Action handler)
        {
            Delegate d;
            if (events.TryGetValue(name, out d)) events[name] = Delegate.Remove(d, handler);
        }

        public void SaveResetValues()
        {
            resetValues = new Dictionary<string, object>();
            foreach (SharedVariable v in source.Variables) resetValues[v.Name] = v.GetValue();
        }
        internal void ResetValues()
        {
            if (resetValues == null) return;
            foreach (KeyValuePair<string, object> kv in resetValues) SetVariableValue(kv.Key, kv.Value);
        }
        public override string ToString() { return string.Format("{0} - {1}", gameObject.name, BehaviorName); }

        public static BehaviorManager CreateBehaviorManager()
        {
            if (BehaviorManager.instance == null) new GameObject("Behavior Manager").AddComponent<BehaviorManager>();
            return BehaviorManager.instance;
        }
    }

    public class BehaviorTree : Behavior
    {
    }

    public class BehaviorManager : MonoBehaviour
    {
        public delegate void BehaviorManagerHandler();
        public enum ExecutionsPerTickType { NoDuplicates }
        public enum ThirdPartyObjectType { }

        public class BehaviorTree
        {
            public Behavior behavior;
            public List<Task> taskList = new List<Task>();
            public bool started;
        }

        public static BehaviorManager instance;
        public BehaviorManagerHandler onEnableBehavior;
        public BehaviorManagerHandler onTaskBreakpoint;
        public UpdateIntervalType UpdateInterval = UpdateIntervalType.EveryFrame;
        public float UpdateIntervalSeconds;
        public ExecutionsPerTickType ExecutionsPerTick = ExecutionsPerTickType.NoDuplicates;
        public int MaxTaskExecutionsPerTick = 100;
        public Behavior BreakpointTree;
        public bool Dirty;

        readonly List<BehaviorTree> trees = new List<BehaviorTree>();
        readonly List<Behavior> pausedBehaviors = new List<Behavior>();
        readonly Dictionary<object, Task> thirdParty = new Dictionary<object, Task>();
        float lastTick;

        public BehaviorManagerHandler OnEnableBehavior { set { onEnableBehavior = value; } }
        public BehaviorManagerHandler OnTaskBreakpoint { get { return onTaskBreakpoint; } set { onTaskBreakpoint = value; } }
        public List<BehaviorTree> BehaviorTrees { get { return trees; } }

        public void Awake() { instance = this; }
        public void OnDestroy()
        {
            for (int i = trees.Count - 1; i >= 0; i--) DisableBehavior(trees[i].behavior);
            if (instance == this) instance = null;
        }
        public void OnApplicationQuit() { OnDestroy(); }

        BehaviorTree TreeOf(Behavior b) { return trees.Find(t => t.behavior == b); }

        public void EnableBehavior(Behavior behavior)
        {
            if (behavior == null || TreeOf(behavior) != null) return;
            bool resumed = pausedBehaviors.Remove(behavior);
            behavior.paused = false;
            BehaviorTree tree = new BehaviorTree { behavior = behavior, taskList = behavior.GetBehaviorSource().GetAllTasks() };
            trees.Add(tree);
            behavior.ExecutionStatus = TaskStatus.Running;
            if (!resumed) behavior.OnBehaviorStarted();
            if (onEnableBehavior != null) onEnableBehavior();
        }
        public void DisableBehavior(Behavior behavior) { DisableBehavior(behavior, false); }
        public void DisableBehavior(Behavior behavior, bool paused)
        {
            BehaviorTree tree = TreeOf(behavior);
            if (tree == null) return;
            trees.Remove(tree);
            if (paused)
            {
                behavior.paused = true;
                pausedBehaviors.Add(behavior);
                return;
            }
            foreach (Task t in tree.taskList) if (tree.started) t.OnEnd();
            if (behavior.ExecutionStatus == TaskStatus.Running) behavior.ExecutionStatus = TaskStatus.Inactive;
            behavior.OnBehaviorEnded();
        }
        public void DestroyBehavior(Behavior behavior)
        {
            pausedBehaviors.Remove(behavior);
            DisableBehavior(behavior);
        }
        public void RestartBehavior(Behavior behavior)
        {
            BehaviorTree tree = TreeOf(behavior);
            if (tree == null) return;
            tree.started = false;
            if (behavior.ResetValuesOnRestart) behavior.ResetValues();
            behavior.ExecutionStatus = TaskStatus.Running;
            behavior.OnBehaviorRestarted();
        }
        public bool IsBehaviorEnabled(Behavior behavior) { return TreeOf(behavior) != null; }

        public void Update()
        {
            if (UpdateInterval == UpdateIntervalType.EveryFrame) Tick();
            else if (UpdateInterval == UpdateIntervalType.SpecifySeconds && Time.time - lastTick >= UpdateIntervalSeconds)
            {
                lastTick = Time.time;
                Tick();
            }
        }
        public void LateUpdate() { }
        public void FixedUpdate() { }
        public void Tick()
        {
            foreach (BehaviorTree t in trees.ToArray()) Tick(t.behavior);
        }
        public void Tick(Behavior behavior)
        {
            BehaviorTree tree = TreeOf(behavior);
            if (tree == null) return;
            Task root = tree.taskList.Count > 0 ? tree.taskList[0] : null;
            if (root != null && !tree.started) root.OnStart();
            tree.started = true;
            TaskStatus status = root == null ? TaskStatus.Success : root.OnUpdate();
            if (status == TaskStatus.Running) return;
            Complete(tree, status);
        }
        void Complete(BehaviorTree tree, TaskStatus status)
        {
            if (tree.behavior.RestartWhenComplete)
            {
                if (tree.taskList.Count > 0 && tree.started) tree.taskList[0].OnEnd();
                RestartBehavior(tree.behavior);
                return;
            }
            DisableBehavior(tree.behavior);
            tree.behavior.ExecutionStatus = status;
        }
        public void Interrupt(Behavior behavior, Task task) { Interrupt(behavior, task, task); }
        public void Interrupt(Behavior behavior, Task task, Task interruptionTask)
        {
            BehaviorTree tree = TreeOf(behavior);
            if (tree != null && tree.taskList.Contains(task)) Complete(tree, TaskStatus.Failure);
        }
        public void StopThirdPartyTask(BehaviorTree behaviorTree, int taskIndex) { }
        public void RemoveActiveThirdPartyTask(Task task)
        {
            foreach (object key in new List<object>(thirdParty.Keys))
                if (thirdParty[key] == task) thirdParty.Remove(key);
        }
        public List<Task> GetActiveTasks(Behavior behavior)
        {
            BehaviorTree tree = TreeOf(behavior);
            return tree == null ? null : new List<Task>(tree.taskList);
        }
        public List<Task> GetTaskList(Behavior behavior)
        {
            BehaviorTree tree = TreeOf(behavior);
            return tree == null ? null : tree.taskList;
        }
        public bool MapObjectToTask(object objectKey, Task task, ThirdPartyObjectType objectType)
        {
            if (thirdParty.ContainsKey(objectKey)) return false;
            thirdParty[objectKey] = task;
            return true;
        }
        public Task TaskForObject(object objectKey)
        {
            Task t;
            return objectKey != null && thirdParty.TryGetValue(objectKey, out t) ? t : null;
        }

        /// <summary>
        /// These forwarders do nothing here, where Behavior Designer hands the collision or trigger
        /// to the tasks of the given behaviour.
        /// </summary>
        public void BehaviorOnCollisionEnter(Collision collision, Behavior behavior) { }
        public void BehaviorOnCollisionExit(Collision collision, Behavior behavior) { }
        public void BehaviorOnTriggerEnter(Collider other, Behavior behavior) { }
        public void BehaviorOnTriggerExit(Collider other, Behavior behavior) { }
        public void BehaviorOnCollisionEnter2D(Collision2D collision, Behavior behavior) { }
        public void BehaviorOnCollisionExit2D(Collision2D collision, Behavior behavior) { }
        public void BehaviorOnTriggerEnter2D(Collider2D other, Behavior behavior) { }
        public void BehaviorOnTriggerExit2D(Collider2D other, Behavior behavior) { }
        public void BehaviorOnControllerColliderHit(ControllerColliderHit hit, Behavior behavior) { }
    }
}
