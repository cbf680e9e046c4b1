/*
 * Drives the AR camera and image-target tracking for the current book. StartStoryScene and
 * StartUVScene run a coroutine that reuses the existing setup when the same target data is already
 * initialized. Otherwise it loads or reuses a cached DataSet, deactivates the other datasets,
 * attaches handlers to each valid trackable and restarts the tracker. The scene type decides which
 * handlers listen for tracking events. Shared state includes the dataset cache, the handler list,
 * a single retained tracker whose model is freed on replacement, and the current track used to
 * report model show and loss through a global event.
 */
using UnityEngine;
using System.Collections;
using Vuforia;
using Mirenor.TalnoDex;
using System.Collections.Generic;
using Mirenor.TalnoDex.Hssd;
using System.Linq;
using RalviTor.AssetBundles;

public class VuforiaARHandler : SingletonComponent<VuforiaARHandler>
{
  [SerializeField]
  private UVCaptureHandler _uvCaptureHandler;
  [SerializeField]
  private GameObject _arCamera;
  [SerializeField]
  private Camera _arMainCamera;

  public UVCaptureHandler UVCapture
  {
    get { return _uvCaptureHandler; }
  }

  public GameObject ARCamera
  {
    get { return _arCamera; }
  }

  public Camera ARMainCamera
  {
    get { return _arMainCamera; }
  }
  
  private ObjectTracker _objectTracker;
  /// <summary>
  /// Fetched lazily and cached; while Vuforia has no ObjectTracker yet, this stays null and is
  /// retried on later reads.
  /// </summary>
  public ObjectTracker VRObjectTracker {
    get {
      if (_objectTracker == null) {
        _objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
      }
      return _objectTracker;
    }
  }
  /// <summary>
  /// Shows the camera but stops tracking and unregisters every known handler, so targets are
  /// ignored until a scene starts again.
  /// </summary>
  public void OpenARCamera()
  {
    _arCamera.SetActive(true);
    if(VRObjectTracker !=null)
		VRObjectTracker.Stop();
    foreach (TrackableEventHandler track in _trackableEventHandlers)
    {
      track.IsRegisterTrackableEvent(false);
    }
  }
  
  public void CloseARCamera()
  {
    VRObjectTracker.Stop();
    _arCamera.SetActive(false);
  }
  private enum eSceneType
  {
    Story,
    UVMode,
    QRCode,
    Null,
  }
  private string _curImageTargetData;
  private DataSet _curARDataSet;
  private Dictionary<string,DataSet> dataDic = new Dictionary<string, DataSet>();
  private bool _finishInit = false;
  private List<TrackableEventHandler> _trackableEventHandlers = new List<TrackableEventHandler>();
  private Coroutine _sceneRoutine;
  /// <summary>
  /// Only one scene coroutine runs at a time, because each start stops the previous one first.
  /// </summary>
  private void StopSceneRoutine()
  {
    if (_sceneRoutine != null)
    {
      StopCoroutine(_sceneRoutine);
      _sceneRoutine = null;
    }
  }
  public void StartStoryScene()
  {
    StopSceneRoutine();
    _sceneRoutine = StartCoroutine(StartScene(eSceneType.Story));
  }

  public void StartUVScene()
  {
    StopSceneRoutine();
    _sceneRoutine = StartCoroutine(StartScene(eSceneType.UVMode));
  }
  
  /// <summary>
  /// Set by StartScene and read by SetRegisterTrackableEvent; it stays Null until the first scene
  /// starts, and Null falls to the default case.
  /// </summary>
  eSceneType _sceneType = eSceneType.Null;
 
  
  public void CloseScene()
  {
    // Stopping the coroutine first keeps it from restarting the tracker after the stop below;
    // cached datasets are kept.
    StopSceneRoutine();
    VRObjectTracker.Stop();
    _arCamera.SetActive(false);
    FreeRetainedTracker();
    FreeARData();
  }
  
  /// <summary>
  /// Resets extended tracking and drops the retained model between stop and start, so detection
  /// begins fresh.
  /// </summary>
  public void ReStartVuforiaDiscern() {
    VRObjectTracker.Stop();
    VRObjectTracker.ResetExtendedTracking();
    FreeRetainedTracker();
    VRObjectTracker.Start();
  }
  
  public void StopTrack() {
    VRObjectTracker.Stop();
  }
  
  private TrackableEventHandler _curTrackRetained;
  /// <summary>
  /// Only one retained tracker is kept; the previous one's model is freed before the new one is
  /// stored.
  /// </summary>
  public void RegisterRetainedTracker(TrackableEventHandler track, bool stopARTracker)
  {
    if (stopARTracker) {
      VRObjectTracker.Stop();
    }
    
    FreeRetainedTracker();
    _curTrackRetained = track;
  }

  private void FreeRetainedTracker()
  {
    if (_curTrackRetained != null)
    {
      _curTrackRetained.FreeRetainedModel();
      _curTrackRetained = null;
    }
  }

  private TrackableEventHandler _currentTrack;
  public void ModelShowed(TrackableEventHandler track)
  {
    _currentTrack = track;
    GlobalEvent.Instance.Dispatch((int)GlobalEventID.AR_SCAN_MODEL, true);
  }
  
  /// <summary>
  /// Reports loss only for the handler last shown, or when none was ever shown, so a stale handler
  /// losing its target does not clear the flag.
  /// </summary>
  public void ModelLosted(TrackableEventHandler track)
  {
    if (_currentTrack == track || _currentTrack == null)
    {
      GlobalEvent.Instance.Dispatch((int)GlobalEventID.AR_SCAN_MODEL, false);
    }
  }
  
  public string getImageTargetDataName() {
    return BookManager.Instance.CurBookSd.ImageTargetData;
  }
  
  private IEnumerator StartScene(eSceneType type) {
    _sceneType = type;
    _arCamera.SetActive(true);
    // _finishInit is tested first, so the null _curImageTargetData is never dereferenced before
    // the first init. With the same data already set up, registration is re-applied for the new
    // scene type and tracking restarts.
    bool needInit = !(_finishInit && _curImageTargetData.Equals(getImageTargetDataName()));
    if (!needInit) {
      foreach (var eHandler in _trackableEventHandlers) {
        SetRegisterTrackableEvent(eHandler);
      }
      VRObjectTracker.Start();
      yield break;
    }
    // Stays false until the loop below completes, so an interrupted or failed run forces a full
    // init next time.
    _finishInit = false;
    // Waits one frame at a time until Vuforia is enabled and the tracker exists.
    while (!VuforiaRuntimeUtilities.IsVuforiaEnabled() || VRObjectTracker == null) {
      yield return 0;
    }
    _curImageTargetData = getImageTargetDataName();
    
    
    _trackableEventHandlers.Clear();
    
    // Datasets are cached per target data name and never removed, so switching back reuses the
    // loaded one.
    if (dataDic.ContainsKey(_curImageTargetData))
    {
      _curARDataSet = dataDic[_curImageTargetData];
    }
    else
    {
      _curARDataSet = VRObjectTracker.CreateDataSet();
      // The path is the asset bundle download base, then the name, then .xml. On load failure the
      // coroutine ends with _finishInit false and nothing activated.
      string dataPath = AssetBundleManager.BaseDownloadingURL + _curImageTargetData + ".xml";
      bool loadFinish = _curARDataSet.Load(dataPath, VuforiaUnity.StorageType.STORAGE_ABSOLUTE);
      Debug.Log(">>>>>> load vuforia data set successfully? " + loadFinish);
      if (!loadFinish) {
        yield break;
      }
      dataDic.Add(_curImageTargetData, _curARDataSet);
    }
    
    TrackerManager.Instance.GetStateManager().ReassociateTrackables();
    
    if (dataDic != null && dataDic.Count > 0)
    {
      VRObjectTracker.Stop();
      List<DataSet> dataSets = VRObjectTracker.GetDataSets().ToList();
      for (int i = 0; i < dataSets.Count; i++)
      {
        // Every other dataset is deactivated and its trackable behaviours destroyed, so only the
        // current targets remain.
        if (dataSets[i] != _curARDataSet)
        {
          VRObjectTracker.DeactivateDataSet(dataSets[i]);
          StateManager stateManager = TrackerManager.Instance.GetStateManager();
          foreach (var trackable in dataSets[i].GetTrackables())
          {
            stateManager.DestroyTrackableBehavioursForTrackable(trackable, true);
          }
        }
      }
    }
    
    // The dataset is activated with the tracker stopped; tracking restarts only at the end.
    VRObjectTracker.Stop();
    VRObjectTracker.ActivateDataSet(_curARDataSet);
    
    int index = 0;
    var tbs = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();
    // Each behaviour known to the state manager is renamed to its trackable name, and any that no
    // AR page names is tagged invalid and skipped.
    foreach (var tb in tbs) {
      tb.gameObject.name = tb.TrackableName;
      BookSD bookSD;
      ARPageSD pageSD;
      if (!CheckImageTargetValid(tb, out bookSD, out pageSD)) {
        tb.gameObject.name +=  "---INVALID";
        continue;
      }
      // Components are added only when missing, so re-running init on reused objects does not
      // stack duplicates.
      if(tb.gameObject.GetComponent<TurnOffBehaviour>()==null)
        tb.gameObject.AddComponent<TurnOffBehaviour>();
      //register track event
      TrackableEventHandler te = tb.gameObject.GetComponent<TrackableEventHandler>();
      if (te == null) {
        te = tb.gameObject.AddComponent<TrackableEventHandler>();
      }
      te.BookSD = bookSD;
      te.ARPageSD = pageSD;

      // Pages with the Extend track type start extended tracking through an ImageTargetBehaviour
      // cast.
      if (pageSD.TrackType == ARTrackTypeSD.Extend) {
        ImageTargetBehaviour itb = tb as ImageTargetBehaviour;
        itb.ImageTarget.StartExtendedTracking();
      }
      
      SetRegisterTrackableEvent(te);
      _trackableEventHandlers.Add(te);
      
      // One trackable is set up per frame.
      yield return new WaitForEndOfFrame();
    }
    // Marked finished only after every trackable has been processed.
    _finishInit = true;
    VRObjectTracker.Start();
  }
  
  /// <summary>
  /// Scans every book's AR pages for one whose target name matches and returns the owning book and
  /// page. With no match it returns false, and the out values are left at the last book and page
  /// visited, so callers must check the result.
  /// </summary>
  private bool CheckImageTargetValid(TrackableBehaviour imageTarget, out BookSD bookSD,
      out ARPageSD pageSD)
  {
    bookSD = null;
    pageSD = null;
    foreach (var be in Singleton<HssdManager>.Instance.Data.Books.Values) {
      bookSD = be;
      foreach (int page in be.ArPages) {
        pageSD = Singleton<HssdManager>.Instance.Data.Arpages[page];
        if (pageSD.ArTaget == imageTarget.TrackableName) {
          return true;
        }
      }
    }
    return false;
  }
  
  /// <summary>
  /// UV mode listens only on pages with the Tintage play type, QR code mode listens on none, and
  /// story and Null modes listen on all.
  /// </summary>
  private void SetRegisterTrackableEvent(TrackableEventHandler track)
  {
    switch (_sceneType)
    {
      case eSceneType.UVMode:
        if (track.ARPageSD == null || track.ARPageSD.PlayType != ARPlayTypeSD.Tintage) {
          track.IsRegisterTrackableEvent(false);
        } else {
          track.IsRegisterTrackableEvent(true);
        }
        break;
      case eSceneType.QRCode:
        track.IsRegisterTrackableEvent(false);
        break;
      default:
        track.IsRegisterTrackableEvent(true);
        break;
    }
  }
  
  public void SetRegisterAllTrackableEvent(bool value)
  {
    foreach (TrackableEventHandler track in _trackableEventHandlers)
    {
      track.IsRegisterTrackableEvent(value);
    }
  }
  
  private void FreeARData()
  {
    // Returns early when no AudioManager exists. Otherwise music stops unless one of the four
    // photo studio tracks is playing, and model sound and dubbing always stop.
    if (SingletonComponent<AudioManager>.Instance == null)
      return;
    if (!SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm1") && 
      !SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm2") && 
      !SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm3") && 
      !SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm4"))
    {
      SingletonComponent<AudioManager>.Instance.StopMusic();
      }
    SingletonComponent<AudioManager>.Instance.StopModelSound();
    SingletonComponent<AudioManager>.Instance.StopDub();
  }
  
  // ImageTracker 在高血专业版出现以下报错时调用，解决方案略显粗暴
  // ImageTracker::doStart(): Device stream has not started
  public void SetCameraFrameFormat()
  {
    // Each format is passed false in turn, turning off frame access for that format.
    CameraDevice.Instance.SetFrameFormat(Vuforia.Image.PIXEL_FORMAT.RGBA8888, false);
    CameraDevice.Instance.SetFrameFormat(Vuforia.Image.PIXEL_FORMAT.GRAYSCALE, false);
    CameraDevice.Instance.SetFrameFormat(Vuforia.Image.PIXEL_FORMAT.RGB565, false);
    CameraDevice.Instance.SetFrameFormat(Vuforia.Image.PIXEL_FORMAT.YUV, false);
    CameraDevice.Instance.SetFrameFormat(Vuforia.Image.PIXEL_FORMAT.RGB888, false);
  }
}
