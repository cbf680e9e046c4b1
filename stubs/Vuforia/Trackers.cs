// Stand-in for Vuforia's trackers and data sets: an ObjectTracker holding image-target data sets
// read from Vuforia dataset XML (<ImageTarget name="..."/>). No camera vision: a target is found
// or lost only when the host says so through TrackerManager.Instance.SetTargetFound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
    public static class VuforiaRuntimeUtilities
    {
        public static bool IsVuforiaEnabled()
        {
            return true;
        }
    }

    public static class VuforiaUnity
    {
        public enum StorageType
        {
            STORAGE_APP,
            STORAGE_APPRESOURCE,
            STORAGE_ABSOLUTE
        }
    }

    public interface Trackable
    {
        string Name { get; }
    }

    public class ImageTarget : Trackable
    {
        public string Name { get; private set; }
        internal DataSet DataSet;

        internal ImageTarget(string name, DataSet dataSet)
        {
            Name = name;
            DataSet = dataSet;
        }

        /// <summary>
        /// This has no effect here: SetTargetFound only ever sets TRACKED or NOT_FOUND. In Vuforia,
        /// a target with extended tracking on goes to EXTENDED_TRACKED when it leaves view instead
        /// of being lost.
        /// </summary>
        public bool StartExtendedTracking()
        {
            return true;
        }
    }

    public class DataSet
    {
        readonly List<ImageTarget> targets = new List<ImageTarget>();

        // Reads the image targets named in a dataset XML file; false when it cannot be read.
        public bool Load(string path, VuforiaUnity.StorageType storageType)
        {
            string file = path ?? "";
            if (file.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                file = new Uri(file).LocalPath;
            else if (storageType == VuforiaUnity.StorageType.STORAGE_APP)
                file = System.IO.Path.Combine(Application.persistentDataPath, file);
            else if (storageType == VuforiaUnity.StorageType.STORAGE_APPRESOURCE)
                file = System.IO.Path.Combine(Application.streamingAssetsPath, file);
            // Only the XML file is read, and the .dat file that belongs beside it in a Vuforia
            // data set is not looked for. Vuforia fails the load without that .dat file.
            if (!File.Exists(file))
                return false;
            List<string> names;
            try
            {
                names = XDocument.Load(file).Descendants()
                    .Where(e => e.Name.LocalName == "ImageTarget" && e.Attribute("name") != null)
                    .Select(e => e.Attribute("name").Value).ToList();
            }
            catch (Exception)
            {
                return false;
            }
            targets.Clear();
            foreach (string name in names)
                targets.Add(new ImageTarget(name, this));
            return true;
        }

        public IEnumerable<Trackable> GetTrackables()
        {
            return targets.Cast<Trackable>().ToList();
        }
    }

    public abstract class Tracker
    {
        public bool IsActive { get; protected set; }

        public virtual bool Start()
        {
            IsActive = true;
            return true;
        }

        public virtual void Stop()
        {
            IsActive = false;
        }
    }

    public class ObjectTracker : Tracker
    {
        readonly List<DataSet> dataSets = new List<DataSet>();
        readonly List<DataSet> activeDataSets = new List<DataSet>();

        public DataSet CreateDataSet()
        {
            DataSet ds = new DataSet();
            dataSets.Add(ds);
            return ds;
        }

        // Activating makes a behaviour (a GameObject with ImageTargetBehaviour) for each target
        // that has none yet.
        public bool ActivateDataSet(DataSet dataSet)
        {
            if (dataSet == null || !dataSets.Contains(dataSet))
                return false;
            if (!activeDataSets.Contains(dataSet))
                activeDataSets.Add(dataSet);
            TrackerManager.Instance.GetStateManager().CreateBehaviours(dataSet);
            return true;
        }

        public bool DeactivateDataSet(DataSet dataSet)
        {
            return activeDataSets.Remove(dataSet);
        }

        public IEnumerable<DataSet> GetDataSets()
        {
            return dataSets.ToList();
        }

        internal bool IsActiveDataSet(DataSet dataSet)
        {
            return activeDataSets.Contains(dataSet);
        }

        public bool ResetExtendedTracking()
        {
            return true;
        }

        // A stopped tracker reports no targets, so every found target is lost.
        public override void Stop()
        {
            base.Stop();
            foreach (TrackableBehaviour tb in TrackerManager.Instance.GetStateManager().GetTrackableBehaviours())
            {
                if (tb.IsFound)
                    tb.SetStatus(TrackableBehaviour.Status.NOT_FOUND);
            }
        }
    }

    public class StateManager
    {
        readonly List<TrackableBehaviour> behaviours = new List<TrackableBehaviour>();

        public IEnumerable<TrackableBehaviour> GetTrackableBehaviours()
        {
            behaviours.RemoveAll(b => b == null);
            return behaviours.ToList();
        }

        public void ReassociateTrackables()
        {
        }

        public void DestroyTrackableBehavioursForTrackable(Trackable trackable, bool destroyGameObject = true)
        {
            foreach (TrackableBehaviour tb in GetTrackableBehaviours())
            {
                if (tb.Trackable != trackable)
                    continue;
                behaviours.Remove(tb);
                if (destroyGameObject)
                    UnityEngine.Object.Destroy(tb.gameObject);
                else
                    UnityEngine.Object.Destroy(tb);
            }
        }

        internal void CreateBehaviours(DataSet dataSet)
        {
            List<TrackableBehaviour> live = GetTrackableBehaviours().ToList();
            foreach (Trackable t in dataSet.GetTrackables())
            {
                if (live.Any(b => b.Trackable == t))
                    continue;
                GameObject go = new GameObject(t.Name);
                ImageTargetBehaviour itb = go.AddComponent<ImageTargetBehaviour>();
                itb.Bind((ImageTarget)t);
                behaviours.Add(itb);
            }
        }
    }

    public class TrackerManager
    {
        static TrackerManager instance = new TrackerManager();
        readonly ObjectTracker objectTracker = new ObjectTracker();
        readonly StateManager stateManager = new StateManager();

        static TrackerManager()
        {
            // A fresh engine (EngineHost.Reset) starts with no data sets and a stopped tracker.
            EngineHost.Resetting += () => instance = new TrackerManager();
        }

        public static TrackerManager Instance
        {
            get { return instance; }
        }

        public T GetTracker<T>() where T : Tracker
        {
            return objectTracker as T;
        }

        public StateManager GetStateManager()
        {
            return stateManager;
        }

        // Host side: the camera sees (found) or no longer sees (lost) the target with this name.
        // A target is found only while the tracker runs and its data set is active. Returns
        // whether some target's status changed.
        public bool SetTargetFound(string targetName, bool found)
        {
            bool changed = false;
            foreach (TrackableBehaviour tb in stateManager.GetTrackableBehaviours())
            {
                if (tb.TrackableName != targetName || tb.IsFound == found)
                    continue;
                if (found && !(objectTracker.IsActive && tb.InActiveDataSet(objectTracker)))
                    continue;
                tb.SetStatus(found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
                changed = true;
            }
            return changed;
        }
    }
}
