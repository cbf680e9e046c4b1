/*
 * Unity singleton that owns dedicated AudioSources for model sound, extended model sound,
 * background music, dub, extended dub and UI clicks, plus a pool of SoundHandler children for
 * overlapping sounds. Awake builds the sources and restores the two volume sliders from
 * PlayerPrefs, and Start applies them. Most Play methods load a clip asynchronously through
 * GameUtils and play it only if a channel flag (_isMusic, _isInteraction, _isModelSOund) is still
 * set when the load returns, so a Stop issued first suppresses playback. Recordings and auditions
 * drive a coarse per-second progress counter, and platform music calls are forwarded to the
 * PlatformAudioPlayer in Platform.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using RalviTor.AssetBundles;
using RalviTor.Core;
using Mirenor.TalnoDex;
using Mirenor.Player;
using System.Collections;

/// <summary>
/// 音频管理<br />
/// 管理模型背景音，对话音的播放效果、音量大小
/// </summary>
public class AudioManager : SingletonComponent<AudioManager>
{
    /// <summary>
    /// 模型背景音
    /// </summary>
    [SerializeField]
    private AudioSource _extendModelSound;
    /// <summary>
    /// Like each of the six AudioSource fields here, any inspector value is replaced in Awake by a
    /// freshly created child source.
    /// </summary>
    [SerializeField]
    private AudioSource _modelBgSound;
    
    /// <summary>
    /// 后期做整包背景音乐轨
    /// </summary>
    [SerializeField]
    private AudioSource _modelBgMusic;

    /// <summary>
    /// 配音
    /// </summary>
    [SerializeField]
    private AudioSource _dub;

    /// <summary>
    /// Separate from _dub, so interaction audio from PlayExtendDub plays on its own source; StopDub
    /// silences both.
    /// </summary>
    [SerializeField]
    private AudioSource _extendDub;

    [SerializeField]
    private AudioSource _uiSound;

    /// <summary>
    /// Awake does not create this, so it must be assigned before any platform music member is used,
    /// since those members dereference it directly.
    /// </summary>
    public PlatformAudioPlayer Platform;
    /// <summary>
    /// Parent of every pooled SoundHandler; GetFreeSoundHandler, StopSound and StopAllSound all
    /// search its children.
    /// </summary>
    private GameObject SoundPoolObj;
    /// <summary>
    /// Set by the PlayDub variants and PlayExtendDub and cleared by StopDub; a dub load that
    /// finishes after StopDub sees false and does not play.
    /// </summary>
    private bool _isInteraction;
    /// <summary>
    /// Set by the PlayMusic variants and cleared by StopMusic, which cancels playback of a music
    /// clip still loading.
    /// </summary>
    private bool _isMusic;
    /// <summary>
    /// Shared by PlayModelSound and PlayExtendModelSound, so stopping either channel also cancels a
    /// pending load on the other.
    /// </summary>
    private bool _isModelSOund;

    /// <summary>
    /// Fixed per-channel multiplier applied to the user's music slider; with the slider at 0.5,
    /// background music volume is 0.3 × 0.5 = 0.15.
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    private float _musicScale = 0.3f;
    /// <summary>
    /// Multiplies the sound slider for the model sound source; a slider of 0.5 gives 0.7 × 0.5 =
    /// 0.35.
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    private float _modelSoundScale = 0.7f;
    /// <summary>
    /// Multiplies the sound slider for the dub source; a slider of 0.5 gives 0.8 × 0.5 = 0.4.
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    private float _DubScale = 0.8f;

    [Range(0, 1)]
    [SerializeField]
    private float _uiSoundScale = 1f;



    /// <summary>
    /// 音乐静音滑动条初始值
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    private float _musicSliderInit = 0.5f;

    /// <summary>
    /// 音效静音滑动条初始值
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    private float _soundSliderInit = 0.5f;

    /// <summary>
    /// While true, Update advances _curMusicProgress about once per second; PlayReadAudio clears it
    /// until the recording loads, and the stop methods clear it.
    /// </summary>
    private bool audioCDTimeEnable = true;

    //背景音乐音量
    public float MusicVolume
    {
        get
        {
            return _musicSliderInit;
        }
        set
        {
            // Stores the raw 0–1 slider value, which is what gets saved; only the source receives
            // the scaled value.
            _musicSliderInit = value;
            if (_modelBgMusic != null) _modelBgMusic.volume = _musicScale * value;
            SaveAudioData();
        }
    }

    //音效音量
    public float SoundVolume
    {
        get
        {
            return _soundSliderInit;
        }
        set
        {
            _soundSliderInit = value;

            // This setter scales the model sound and dub sources; it has no null check, so it
            // relies on Awake having created them.
            _modelBgSound.volume = _modelSoundScale * value;
            _dub.volume = _DubScale * value;
            SaveAudioData();
        }
    }

    /// <summary>
    /// Creating the sources here ensures they exist before Start applies volumes; DontDestroyOnLoad
    /// keeps them alive across scene loads.
    /// </summary>
    private void Awake()
    {
        GameObject go = new GameObject("ModelBgSound");
        _modelBgSound = go.AddComponent<AudioSource>();
        go.transform.SetParent(this.transform);

        GameObject bg = new GameObject("ExtendModelBgSound");
        _extendModelSound = bg.AddComponent<AudioSource>();
        bg.transform.SetParent(this.transform);

        GameObject bgm = new GameObject("ModelBgMusic");
        _modelBgMusic = bgm.AddComponent<AudioSource>();
        bgm.transform.SetParent(this.transform);

        GameObject obj = new GameObject("Dub");
        _dub = obj.AddComponent<AudioSource>();
        obj.transform.SetParent(this.transform);

        GameObject extent = new GameObject("ExtendDub");
        _extendDub = extent.AddComponent<AudioSource>();
        extent.transform.SetParent(this.transform);

        GameObject ui = new GameObject("UISound");
        _uiSound = ui.AddComponent<AudioSource>();
        ui.transform.SetParent(this.transform);

        SoundPoolObj = new GameObject("SoundPool");
        SoundPoolObj.transform.SetParent(this.transform);

        this.name = "AudioManager";
        DontDestroyOnLoad(this.gameObject);

        // Saved slider values override the inspector defaults, which are used as fallbacks when no
        // key exists yet.
        ReadAudioData();

        // -1 marks that no platform music track is current; StopPlatformMusic sets it back to -1.
        CurPlayMusicID = -1;
        CurMusicPause = false;

    }

    /// <summary>
    /// Reapplies the restored slider values through the setters, which sets source volumes and
    /// writes the same values back to PlayerPrefs.
    /// </summary>
    void Start()
    {
        MusicVolume = _musicSliderInit;
        SoundVolume = _soundSliderInit;
    }


    /// <summary>
    /// 获取一个可用的播放器
    /// </summary>
    /// <returns></returns>
    SoundHandler GetFreeSoundHandler()
    {
        // Returns the first handler that reports isFree; when none does, the loop ends without a
        // match and a new handler is created below.
        SoundHandler[] allSound = SoundPoolObj.GetComponentsInChildren<SoundHandler>();
        bool has = false;
        SoundHandler target = null;
        for (int i = 0; i < allSound.Length; i++)
        {
            target = allSound[i];
            if (target.isFree)
            {
                has = true;
                break;
            }
        }

        if (has)
        {
            return target;
        }

        //创建新的播放器
        GameObject gob = new GameObject("audioHandler");
        gob.transform.SetParent(SoundPoolObj.transform);
        // The suffix is the GameObject instance ID that PlaySound returns, so StopSound can
        // rebuild this name to find the handler.
        gob.name = "audioHandler_" + gob.GetInstanceID();
        SoundHandler handler = gob.AddComponent<SoundHandler>();
        // Each pooled handler gets its own AudioSource on its own child object.
        handler.Init(gob.AddComponent<AudioSource>());
        return handler;
    }

    int currentSoundId = 0;

    /// <summary>
    /// 播放音频 回调
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="path"></param>
    /// <param name="looptm">填-1 无限</param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public int PlaySoundCallBack(string bundleName, string path, int looptm = 1, System.Action<bool> callback = null)
    {
        //获取一个可用的播放音频
        SoundHandler asc = GetFreeSoundHandler();
        asc.Pepar();

        // If the load fails or returns no clip, Play is never called and callback is never
        // invoked, but the returned ID still names the handler.
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if ((arg1 == true) && (arg2 != null))
            {
                asc.Play(arg2, looptm, callback);
            }
        });

        // Returned at once, before the clip has loaded; it matches the handler's name suffix so it
        // can be passed to StopSound.
        return asc.gameObject.GetInstanceID();
    }

    /// <summary>
    /// 播放音频
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="path"></param>
    /// <param name="looptm">填-1 无限</param>
    /// <returns></returns>
    public int PlaySound(string bundleName, string path, int looptm = 1)
    {
        //获取一个可用的播放音频
        SoundHandler asc = GetFreeSoundHandler();
        asc.Pepar();

        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if ((arg1 == true) && (arg2 != null))
            {
                asc.Play(arg2, looptm, null);
            }
        });

        return asc.gameObject.GetInstanceID();
    }

    /// <summary>
    /// 停止某音频
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool StopSound(int id)
    {
        // Uses the name pattern from GetFreeSoundHandler; an unknown ID finds nothing and returns
        // false.
        Transform trans = SoundPoolObj.transform.Find("audioHandler_" + id);
        if (trans != null)
        {
            SoundHandler handler = trans.GetComponent<SoundHandler>();
            handler.Stop();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 停止所有声音
    /// </summary>
    public void StopAllSound()
    {
        SoundHandler[] allSound = SoundPoolObj.GetComponentsInChildren<SoundHandler>();
        if (allSound == null)
            return;

        SoundHandler target = null;
        for (int i = 0; i < allSound.Length; i++)
        {
            target = allSound[i];
            target.Stop();
        }
    }

    /// <summary>
    /// 放互动音频
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="name"></param>
    public void PlayExtendDub(string bundleName, string name)
    {
        // Set before loading so a StopDub during the load cancels playback.
        _isInteraction = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, name, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isInteraction)
            {
                _extendDub.clip = arg2;
                // Stopping first makes Play start the new clip from the beginning even if this
                // source was already playing.
                _extendDub.Stop();

                if (!_extendDub.isPlaying)
                {
                    _extendDub.Play();
                }
            }
        });
    }

    public bool isPlayingMusic(string bundleName,string path)
    {
        // Matches the key written by the PlayMusic methods; for example, bundle "bgm" and path
        // "intro" give "bgm_intro". StopMusic clears the key, so this then returns false.
        return !string.IsNullOrEmpty(_curBgFullName) && _curBgFullName.Equals(bundleName+"_"+path);
    }

    /// <summary>
    /// 背景音乐 轨
    /// </summary>
    /// <param name="path"></param>
    public void PlayMusic(string bundleName, string path)
    {
        _isMusic = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isMusic)
            {
                _modelBgMusic.clip = arg2;
                // Plays once; PlayMusicLoop is the looping variant on the same source.
                _modelBgMusic.loop = false;
                _modelBgMusic.Stop();

                if (!_modelBgMusic.isPlaying)
                {
                    _modelBgMusic.Play();
                }
                // Recorded only after the clip loads, so while a load is pending isPlayingMusic
                // still reports the previous track.
                _curBgFullName = bundleName + "_" + path;
            }
        });
    }

    public void PlayMusicCallback(string bundleName, string path,Action<float> callback)
    {
        _isMusic = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isMusic)
            {
                _modelBgMusic.clip = arg2;
                _modelBgMusic.loop = false;
                _modelBgMusic.Stop();

                if (!_modelBgMusic.isPlaying)
                {
                    _modelBgMusic.Play();
                    if (callback != null)
                    {
                        // The callback receives the clip length in seconds, and only when playback
                        // starts.
                        callback(arg2.length);
                    }
                }
                _curBgFullName = bundleName + "_" + path;
            }
        });
    }
    public void PlayMusicLoop(string bundleName, string path)
    {
        _isMusic = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isMusic)
            {
                _modelBgMusic.clip = arg2;
                _modelBgMusic.loop = true;
                _modelBgMusic.Stop();
                if (!_modelBgMusic.isPlaying)
                {
                    _modelBgMusic.Play();
                }
                _curBgFullName = bundleName + "_" + path;
            }
        });
    }

    /// <summary>
    /// 模型上发出的音
    /// </summary>
    /// <param name="path"></param>
    public void PlayModelSound(string bundleName, string path)
    {
        _isModelSOund = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isModelSOund)
            {
                _modelBgSound.clip = arg2;
                _modelBgSound.Stop();
                if (!_modelBgSound.isPlaying)
                {
                    _modelBgSound.Play();
                }
            }
        });
    }

    public void PlayExtendModelSound(string bundleName, string path, bool isLoop)
    {
        _isModelSOund = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isModelSOund)
            {
                _extendModelSound.clip = arg2;
                _extendModelSound.Stop();
                // Loop is set after Stop and before Play, so the new setting applies to this
                // playback.
                _extendModelSound.loop = isLoop;
                if (!_extendModelSound.isPlaying)
                {
                    _extendModelSound.Play();
                }
            }
        });

    }

    /// <summary>
    /// 播放对话音 
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="path"></param>
    public void PlayDub(string bundleName, string path)
    {
        _isInteraction = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isInteraction)
            {
                _dub.clip = arg2;
                _dub.Stop();

                if (!_dub.isPlaying)
                {
                    _dub.Play();
                }
            }
        });
    }

    public void PlayDub(string bundleName,string path,Action<float>callback)
    {
        _isInteraction = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isInteraction)
            {
                _dub.clip = arg2;
                // The callback is called without a null check, so callers must pass one; it
                // receives the clip length in seconds before playback starts.
                callback(arg2.length);
                _dub.Stop();

                if (!_dub.isPlaying)
                {
                    _dub.Play();
                }
            }
        });
    }


    /// <summary>
    /// 获取对话相关状态值(进度条的使用上)
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="path"></param>
    /// <param name="callback"></param>
    public void PlayDubCallback(string bundleName, string path, Action<string> callback)
    {
        _isInteraction = true;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null && _isInteraction)
            {
                _dub.clip = arg2;
                _dub.Stop();
                // Cancels any earlier DubCallback so only the newest dub reports completion; it
                // stops every coroutine on this component, including a PlayRead still downloading.
                StopAllCoroutines();

                if (!_dub.isPlaying)
                {
                    _dub.Play();
                    // Reports path once the clip length has elapsed; PauseDub and StopDub stop
                    // coroutines, so a paused or stopped dub never reports.
                    StartCoroutine(DubCallback(arg2.length, callback, path));
                }
            }
        });
    }

    /// <summary>
    /// 回调函数
    /// </summary>
    /// <param name="time"></param>
    /// <param name="funcBack"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public IEnumerator DubCallback(float time, Action<string> funcBack, string name)
    {
        // Waits the given number of seconds in game time and then passes name to funcBack.
        yield return new WaitForSeconds(time);
        funcBack(name);
    }

    /// <summary>
    /// 播放 UI点击音<br />
    /// 优先用 同步读取，如果没有，就用异步读取
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="path"></param>
    public void PlayUISound(string bundleName, string path)
    {
        // Tries the synchronous load first and uses the asynchronous path only if it returns
        // nothing.
        PlayUISoundSync(bundleName, path);
    }

    public void PlayUISoundSync(string bundleName, string path)
    {
        // A null result sends the request to PlayUISoundAysnc instead.
        AudioClip clip = PTResourceManager.Instance.LoadAsset<AudioClip>(bundleName, path);
        if (null != clip)
        {
            _uiSound.Stop();
            _uiSound.clip = clip;
            _uiSound.Play();
        }
        else
        {
            PlayUISoundAysnc(bundleName, path);
        }
    }

    public void PlayUISoundAysnc(string bundleName, string path)
    {
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null)
            {
                _uiSound.clip = arg2;
                _uiSound.Stop();

                if (!_uiSound.isPlaying)
                {
                    _uiSound.Play();
                }
            }
        });
    }

    #region ThedPlayAudio

    /// <summary>
    /// 当前播放音频文件路径
    /// </summary>
    public string CurPlayingMusicPath { get; private set; }

    /// <summary>
    /// 播放录音
    /// </summary>
    public void PlayReadAudio(string relativePath)
    {
        var encodedResourceLocalPath = "file://" + ResPathsDefine.MusicDownFilePath + relativePath;
        CurPlayingMusicPath = relativePath;
        // The progress counter is paused until PlayRead has the clip, then re-enabled with
        // progress reset to zero.
        audioCDTimeEnable = false;
        StartCoroutine(PlayRead(encodedResourceLocalPath));
    }

    private IEnumerator PlayRead(string path)
    {
        // Stops the dub before the download starts so the old clip does not keep playing
        // meanwhile.
        _dub.Stop();
        var www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (www.audioClip != null)
            {
                _dub.clip = www.audioClip;
                _dub.time = 0;
                _dub.Play();
                audioCDTimeEnable = true;
                _curMusicProgress = 0;
                _curMusicTotalTime = _dub.clip.length;
                www.Dispose();
            }
        }
        else
        {
            // On a download error the path is cleared to an empty string; on success it keeps the
            // relative path passed in.
            CurPlayingMusicPath = string.Empty;
        }
    }

    /// <summary>
    /// 停止播放录音
    /// </summary>
    public void StopReadAudio()
    {
        audioCDTimeEnable = false;
        CurPlayingMusicPath = null;
        _dub.Stop();
    }

    float callPlayingStatusFuncWaitingTime = 0f;
    /// <summary>
    /// Each time more than one second of frame time accumulates, progress rises by one and the
    /// accumulator restarts at zero, giving a whole-second count.
    /// </summary>
    void Update()
    {
        if (audioCDTimeEnable)
        {
            callPlayingStatusFuncWaitingTime += Time.deltaTime;
            if (callPlayingStatusFuncWaitingTime > 1f)
            {
                _curMusicProgress += 1;
                callPlayingStatusFuncWaitingTime = 0;
            }
        }
    }
    #endregion

    #region AuditionAudio

    public string CurPlayingAuditionName { get; private set; }
    /// <summary>
    /// 播放试音
    /// </summary>
    public void PlayAudition(string bundleName, string path, bool isTime = false)
    {
        // The dub stops and the name is recorded right away, before the clip load completes.
        _dub.Stop();
        CurPlayingAuditionName = path;
        GameUtils.LoadAssetAsync<AudioClip>(bundleName, path, (arg1, arg2) =>
        {
            if (arg1 == true && arg2 != null)
            {
                _dub.clip = arg2;
                _dub.Play();
                // Starts the same per-second counter as PlayRead, with total time taken from the
                // clip length.
                audioCDTimeEnable = true;
                _curMusicProgress = 0;
                _curMusicTotalTime = _dub.clip.length;
            }
        });
    }

    /// <summary>
    /// 停止播放试音
    /// </summary>
    public void StopAudition()
    {
        _curMusicProgress = 0;
        _curMusicTotalTime = 0;
        audioCDTimeEnable = false;
        _dub.Stop();
        CurPlayingAuditionName = string.Empty;
    }
    #endregion


    /// <summary>
    /// 停止配音
    /// </summary>
    public void StopDub()
    {
        // Clearing the flag makes any dub or extended dub load still in flight skip playback.
        _isInteraction = false;
        // Also cancels a pending DubCallback so a stopped dub does not report completion.
        StopAllCoroutines();
        _dub.time = 0;
        _dub.Stop();
        _extendDub.Stop();
    }

    /// <summary>
    /// 停止模型背景音乐
    /// </summary>
    public void StopModelSound()
    {
        _isModelSOund = false;
        _modelBgSound.Stop();
    }

    public void StopExtendModelSound()
    {
        _isModelSOund = false;
        _extendModelSound.Stop();
    }

    public void StopMusic()
    {
        _isMusic = false;
        _curBgFullName = null;
        _modelBgMusic.Stop();
    }

    public void StopUISound()
    {
        _uiSound.Stop();
    }

    public void PauseDub()
    {
        // Pausing cancels the pending DubCallback as well, so a paused dub will not report
        // completion.
        StopAllCoroutines();
        _dub.Pause();
    }

    /// <summary>
    /// 保存临时声音数据
    /// </summary>
    void SaveAudioData()
    {
        // These keys are the ones ReadAudioData reads back.
        PlayerPrefs.SetFloat("music", _musicSliderInit);
        PlayerPrefs.SetFloat("sound", _soundSliderInit);
    }

    /// <summary>
    /// 读取数据
    /// </summary>
    public void ReadAudioData()
    {
        _musicSliderInit = PlayerPrefs.GetFloat("music", _musicSliderInit);
        _soundSliderInit = PlayerPrefs.GetFloat("sound", _soundSliderInit);
    }



    float _curMusicProgress;
    float _curMusicTotalTime;

    #region Platform Music

    string _curBgFullName;

    /// <summary>
    /// 正在播放音乐时间
    /// </summary>
    public float PayingMusicCurTime
    {
        get
        {
            return Platform.CurTime;
        }
    }

    /// <summary>
    /// 正在播放音乐总时间
    /// </summary>
    public float PayingMusicTotalTime { get { return Platform.TotalTime; } }

    /// <summary>
    /// 当前播放的CVID
    /// </summary>
    public int CurPlayMusicID { get; private set; }

    public bool CurMusicPause { get; private set; }

    /// <summary>
    /// 播放音乐
    /// </summary>
    /// <param name="cvId"></param>
    public void PlayPlatformMusic(int cvId)
    {
        UnityEngine.Debug.Log("PlayPlatformMusic: " + cvId);
        // Calling with the current ID while paused resumes instead of restarting.
        if (CurPlayMusicID == cvId && CurMusicPause)
        {
            ResumePlatformMusic();
            return;
        }

        UnityEngine.Debug.Log("PlayPlatformMusic");
        CurPlayMusicID = cvId;

        CVInfoDataItem cv = ConfigManager.Instance.GetConfig<CVInfos>().GetCVInfoDataItem(cvId);
        CurMusicPause = false;
    }

    public void SeekPlatformMusicToPercent(float percent)
    {
        UnityEngine.Debug.Log("SeekPlatformMusicToPercent");
        // The percent value is forwarded unchanged, and seeking clears the pause flag.
        Platform.SeekTo(percent);
        CurMusicPause = false;
    }

    /// <summary>
    /// 暂停音乐
    /// </summary>
    public void PausePlatformMusic()
    {
        UnityEngine.Debug.Log("PausePlatformMusic");
        Platform.Pause();
        CurMusicPause = true;
    }

    /// <summary>
    /// 暂停后恢复音乐
    /// </summary>
    public void ResumePlatformMusic()
    {
        UnityEngine.Debug.Log("ResumePlatformMusic");
        Platform.Resume();

        CurMusicPause = false;
    }

    /// <summary>
    /// 结束音乐
    /// </summary>
    public void StopPlatformMusic()
    {
        UnityEngine.Debug.Log("StopPlatformMusic");
        // Passes the current ID, so the overload's ID check always matches.
        StopPlatformMusic(CurPlayMusicID);
        CurMusicPause = false;
    }

    public void StopPlatformMusic(int cvId)
    {
        // Stops only when cvId is the current track; any other ID is ignored.
        if (CurPlayMusicID == cvId)
        {
            Platform.Stop();
            CurPlayMusicID = -1;
            CurMusicPause = false;
        }
    }

    #endregion
}
