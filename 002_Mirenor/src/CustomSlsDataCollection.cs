/*
 * Unity singleton component that tracks each app session two ways: it forwards lifecycle events to
 * the PTDataCollection plugin and keeps one CustomSlsdata record per session. InitPlugin must run
 * first, since it creates the record and stamps the first open time. Unity's pause and quit
 * callbacks are routed to the enter, pause and exit methods. Opening stamps the record; pausing or
 * quitting stamps the exit, then submits the record as JSON. Before InitPlugin, only the plugin
 * tracking calls run.
 */
using System;
using LitJson;
using RalviTor.Core;
using RalviTor.DataCollection;

public class CustomSlsDataCollection : SingletonComponent<CustomSlsDataCollection>
{
    /// <summary>
    /// Null until InitPlugin runs; every method below skips its record work while it is null.
    /// </summary>
    private CustomSlsdata slsdata;

    //并以代码的形式写上自己的AppID和SecretKey
    public const string APPID = "YOUR_APP_ID"; //AppID, 后台管理系统->app基础信息->appkey
    public const string SECRKEY = "YOUR_SECRET_KEY"; // Secret key，   后台管理系统->app基础信息->appsecret

    /**
     * 第一步：完成初始化
     */
    public void InitPlugin(string identityid)
    {
        PTSingletonComponent<PTDataCollection>.Instance.InitPlugin(APPID, SECRKEY, PTUniInterface.GetAppVersion());
        //创建日志实体
        slsdata = new CustomSlsdata(APPID, identityid);
        // Passes false, so the first start only stamps open_time and does not send
        // TrackFinishLaunch, which is kept for resumes.
        OnEnterApplication(false);
    }

    public void OnExitApplication()
    {

        PTSingletonComponent<PTDataCollection>.Instance.TrackAppEnd();
        // Only a real quit sends TrackAppExit; a pause sends TrackAppEnd alone.
        PTSingletonComponent<PTDataCollection>.Instance.TrackAppExit();

        if (slsdata == null)
        {
            return;
        }

        //应用退出记录日志
        slsdata.TriggeExit();

        //日志提交
        SubmitSlsData();

    }

    public void OnPauseApplication()
    {
        PTSingletonComponent<PTDataCollection>.Instance.TrackAppEnd();

        if (slsdata == null)
        {
            return;
        }

        //应用退出记录日志
        slsdata.TriggeExit();

        //日志提交
        SubmitSlsData();
    }

    /// <summary>
    /// ispause is true only when resuming from the background.
    /// </summary>
    public void OnEnterApplication(bool ispause)
    {
        if (ispause)
        {
            PTSingletonComponent<PTDataCollection>.Instance.TrackFinishLaunch();
        }

        if (slsdata == null)
        {
            return;
        }

        //应用启动记录日志
        slsdata.TriggeOpen();
        //登录日志退出时候才提交
    }




    /// <summary>
    /// Unity passes true when the app goes to the background and false when it returns, so each
    /// pause submits a session and each resume starts a new one.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            OnPauseApplication();
        }
        else
        {
            OnEnterApplication(true);
        }

    }

    void OnApplicationQuit()
    {
        OnExitApplication();
    }

    public void SubmitSlsData()
    {
        UnityEngine.Debug.Log("SubmitSlsData1");

        //没有获取ID不提交日志
        if (slsdata == null || slsdata.identity_id == null || slsdata.identity_id.Equals("-1"))
        {
            return;
        }
        UnityEngine.Debug.Log("SubmitSlsData2");
        String jsonData = slsdata.ToString(); //将日志转化成JSON字符串
        UnityEngine.Debug.Log(jsonData);
        //第五步：添加一条日志
        PTSingletonComponent<PTDataCollection>.Instance.TrackAddSLSInfo(jsonData);

    }

}
