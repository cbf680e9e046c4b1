/*
 * Limits play by session length and number of sessions. Update drives a three-state machine
 * (playing, locked by time, locked by count) from frame deltas, showing or hiding a lock panel and
 * telling resetInputListener whether input should be on. Limits come from a gpush message through
 * ParentForceCtr or from the EVENT_LOGIN_PLAYINFO message, and are stored in PlayerPrefs.
 * PlayerPrefs also holds the state, the session count and the counter across pauses, so
 * CustomResume can rebuild them. Every five seconds RestDate clears the count and the counter when
 * the day of the month changes.
 */
using RalviTor.Core;
using RalviTor.Event;
using UnityEngine;
using LitJson;
using RalviTor.SDK;
using UnityEngine.UI;
using System;

namespace RalviTor.WeiDu
{
	/// <summary>
	/// 由 ZenlaTor直接调用　
	/// </summary>
	public class PTParentControl : MonoBehaviour
    {
        /// <summary>
        /// Invoked with false when a lock begins and with true on return to play; when no listener
        /// is attached, the call is skipped.
        /// </summary>
        public delegate void RestInputEvent(bool value);

        /// <summary>
        /// These byte values are what OnApplicationPause saves as the state and what CustomResume
        /// switches on, so changing them would misread state saved by earlier runs.
        /// </summary>
        public const byte STATE_LOCK_TIME = 1;  //时间到，锁屏
        public const byte STATE_LOCK_NUM = 3;   //次数达到，锁屏
        public const byte STATE_PLAY = 2;         //正在玩的状态
        GameObject lockPanel;
        Transform labelTime;
        Transform labelUseNum;
        Text textMesh;
        public RestInputEvent resetInputListener;
        /// <summary>
        /// Number of play sessions finished since the last day reset; it is compared against
        /// InitUseNum.
        /// </summary>
        int useNum = 0;
        /// <summary>
        /// Seconds spent in the current state, shared by play timing and lock timing, and reset on
        /// most transitions.
        /// </summary>
        float timeCounter = 0;
        const string STR_SAVE_INITUSENUM = "ralvitor_playerinfo_initusenum";
        const string STR_SAVE_INITUSETIME = "ralvitor_playerinfo_initusetime";
        const string STR_SAVE_USENUM = "ralvitor_playerinfo_usenum";
        const string STR_SAVE_STATE = "ralvitor_playerinfo_state";
        const string STR_SAVE_TIMECOUNTER = "ralvitor_playerinfo_timecounter";
        const string STR_SAVE_CURTIME = "ralvitor_playerinfo_curtime";
        const string STR_SAVE_DATE = "ralvitor_playerinfo_date";
        /// <summary>
        /// int.MaxValue means no limit; InitUseTime is in seconds, and InitLockTime is the lock
        /// length in seconds (300 is five minutes).
        /// </summary>
        int InitUseNum = int.MaxValue;
        int InitUseTime = int.MaxValue;
        int InitLockTime = 300;
        byte state = STATE_PLAY;
        /// <summary>
        /// Collects frame time so RestDate runs about every five seconds instead of every frame.
        /// </summary>
        float resetTimeCounter = 0f;
        /// <summary>
        /// Stays false until Start copies it from config, so before Start, Update, ParentForceCtr
        /// and the GoTo methods do nothing.
        /// </summary>
        bool isEnable = false;


        void Awake()
        {
            // Restores limits that an earlier run stored; with nothing stored, both default to
            // unlimited.
            InitUseNum = PlayerPrefs.GetInt(STR_SAVE_INITUSENUM, int.MaxValue);
            InitUseTime = PlayerPrefs.GetInt(STR_SAVE_INITUSETIME, int.MaxValue);
            // Registered in Awake so messages that arrive before Start are still received.
            MessageManager.AddListener<int, string>("gpush_msg", OnParentControlCallback);//解决小米手机启动后  parncontrol 收不到消息
        }


        private void OnParentControlCallback(int themeId, string content)
        {
            // Messages for other theme ids are ignored.
            if (themeId == ZenlaTorConfig.Instance.gpushThemeId)
            {
                JsonData dataValue = JsonMapper.ToObject(content);
                Debug.Log("NoticeHandler ******** >>>>>  data :" + content);
                bool isShowMySelf = false;
                try
                {
                    // A missing key or a value that is not an integer throws into the catch below,
                    // so no limits change.
                    int numValue = int.Parse(dataValue["use_num"].ToString());
                    int timeValue = int.Parse(dataValue["use_time"].ToString());
                    JsonData productList = dataValue["product_list"];
                    if (productList != null)
                    {
                        int productCount = productList.Count;
                        Debug.Log("ZenlaTorConfig.Instance.infoPusher_gameId:" + ZenlaTorConfig.Instance.wdInfoPusher_gameId);
                        for (int i = 0; i < productCount; i++)
                        {
                            // Applies the limits only when this game's id appears in product_list,
                            // compared as strings; extra matches have no further effect.
                            if (productList[i] !=null  && ZenlaTorConfig.Instance.wdInfoPusher_gameId == productList[i].ToString())
                            {
                                isShowMySelf = true;
                            }
                        }
                        if (isShowMySelf)
                        {
                            ParentForceCtr(numValue,timeValue);
                        }

                    }
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }

            }

        }


        // Use this for initialization
        void Start()
        {
            isEnable = ZenlaTorConfig.Instance.playinfo_enable;
            lockPanel = GameObject.Instantiate(Resources.Load<GameObject>("LockScreen"));
            lockPanel.transform.SetParent(transform);
            labelTime = lockPanel.transform.FindChild("LabelRemain");
            labelUseNum = lockPanel.transform.FindChild("LabelUseNum");
            textMesh = labelTime.FindChild("timeremain").GetComponent<Text>();
            lockPanel.SetActive(false);
            CustomResume(true);
            MessageManager.AddListener<int, int, int>("EVENT_LOGIN_PLAYINFO", GetPlayInfoCallbackNew);

            PTAssist.Instance.LoginWeidu(null);
            Invoke("SetThemeId", 5f);
        }


        void SetThemeId()
        {
            Debug.Log("********PTParentControl*************");
            MessageManager.Broadcast<int>("gpush_register", ZenlaTorConfig.Instance.gpushThemeId);
            Debug.Log("********PTParentControl*************222222222222");
        }



        /// <summary>
        /// 如果是新的一天，重置所有信息
        /// </summary>
        public void RestDate()
        {
            int lastDate = PlayerPrefs.GetInt(STR_SAVE_DATE);
            int curDate = System.DateTime.Now.Day;
            if (lastDate != curDate)
            {
                Debug.Log(" ********* reset day *********");
                timeCounter = 0f;
                useNum = 0;
                PlayerPrefs.SetInt(STR_SAVE_USENUM, useNum);
                GoToPlay();
            }
            PlayerPrefs.SetInt(STR_SAVE_DATE, curDate);
            PlayerPrefs.Save();
        }


        /// <summary>
        /// 从服务器拉取下来信息，强制控制
        ///   time:  分钟为单位 
        /// </summary>
        /// <param name="numValue"></param>
        /// <param name="timeValue"></param>
        public void ParentForceCtr(int numValue, int timeValue)
        {
            // When disabled, the limits are neither applied nor stored.
            if (!isEnable)
                return;
            // Both values at -1 mean lock at once for the full InitLockTime; the limits then stay
            // as they were and are stored again unchanged.
            if (numValue == -1 && timeValue == -1)
            {
                GoToLockByTime(0);
            }
            else
            {
                // A value of 0 means no limit for that dimension.
                if (numValue == 0)
                {
                    InitUseNum = int.MaxValue;
                }
                else
                {
                    InitUseNum = numValue;
                }

                if (timeValue == 0)
                {
                    InitUseTime = int.MaxValue;
                }
                else
                {
                    // Server minutes become seconds, e.g. 30 gives 1800.
                    InitUseTime = timeValue * 60;
                }
            }
            // Stored so Awake restores them on the next launch.
            PlayerPrefs.SetInt(STR_SAVE_INITUSENUM, InitUseNum);
            PlayerPrefs.SetInt(STR_SAVE_INITUSETIME, InitUseTime);
            PlayerPrefs.Save();
        }

        void Update()
        {
            if (!isEnable)
                return;
            // A state value outside the three constants matches no case, so nothing ticks.
            switch (state)
            {
                case STATE_PLAY:
                    TickPlay();
                    break;
                case STATE_LOCK_TIME:
                    TickLockByTime();
                    break;
                case STATE_LOCK_NUM:
                    TickLockByNum();
                    break;
                default:
                    break;
            }
            // Time.deltaTime is scaled game time, so this check follows the game clock.
            resetTimeCounter += Time.deltaTime;
            if (resetTimeCounter >= 5f)
            {
                resetTimeCounter = 0f;
                RestDate();
            }
        }

        /// <summary>
        /// curCounter lets a lock resume partway through, e.g. InitLockTime 300 and curCounter 120
        /// shows 3分0秒 remaining.
        /// </summary>
        void GoToLockByTime(float curCounter)
        {
            if (!isEnable)
                return;
            state = STATE_LOCK_TIME;
            lockPanel.SetActive(true);
            labelTime.gameObject.SetActive(true);
            labelUseNum.gameObject.SetActive(false);
            timeCounter = curCounter;
            textMesh.text = GetTimeStr((int)(InitLockTime - timeCounter));
            DisableSystemEvent();
        }

        string GetTimeStr(int time)
        {
            // Negative remaining time is clamped, so an overrun shows 0分0秒; 125 gives "2分5秒".
            if (time < 0)
                time = 0;
            string min = (time / 60).ToString();
            string second = (time % 60).ToString();
            return min + "分" + second + "秒";

        }

        void DisableSystemEvent()
        {
            if (resetInputListener != null)
            {
                resetInputListener(false);
            }

        }

        void EnableSystemEvent()
        {
            if (resetInputListener != null)
            {
                resetInputListener(true);
            }
        }

        /// <summary>
        /// No countdown is shown; the counter restarts at 0 so TickLockByNum can time this lock if
        /// the limit is lifted.
        /// </summary>
        void GoToLockByNum()
        {
            if (!isEnable)
                return;
            state = STATE_LOCK_NUM;
            lockPanel.SetActive(true);
            labelTime.gameObject.SetActive(false);
            labelUseNum.gameObject.SetActive(true);
            timeCounter = 0f;
            DisableSystemEvent();
        }

        void GoToPlay()
        {
            if (!isEnable)
                return;
            state = STATE_PLAY;
            lockPanel.SetActive(false);
            labelTime.gameObject.SetActive(false);
            labelUseNum.gameObject.SetActive(false);
            EnableSystemEvent();
        }


        /// <summary>
        /// The label uses the counter before this frame's delta is added; once it reaches
        /// InitLockTime, play resumes with a zero counter for a fresh session.
        /// </summary>
        void TickLockByTime()
        {
            textMesh.text = GetTimeStr((int)(InitLockTime - timeCounter));
            timeCounter += Time.deltaTime;
            if (timeCounter >= InitLockTime)
            {
                timeCounter = 0;
                GoToPlay();
            }
        }

        /// <summary>
        /// The count lock holds while useNum is at least InitUseNum. If the limit rises above
        /// useNum, either play resumes (lock time already spent) or the lock turns into a time lock
        /// that keeps its elapsed seconds.
        /// </summary>
        void TickLockByNum()
        {
            timeCounter += Time.deltaTime;
            if (useNum < InitUseNum)
            {
                if (timeCounter >= InitLockTime)
                {
                    timeCounter = 0;
                    GoToPlay();
                }
                else
                {
                    GoToLockByTime(timeCounter);
                }
            }
        }

        /// <summary>
        /// Example with InitUseTime 1800 and InitUseNum 3: after 1800 s useNum becomes 1 and a time
        /// lock starts; at the end of the third session useNum reaches 3 and the count lock starts.
        /// </summary>
        void TickPlay()
        {
            timeCounter += Time.deltaTime;
            if (timeCounter >= InitUseTime)
            {
                timeCounter = 0;
                useNum++;
                if (useNum >= InitUseNum)
                {
                    GoToLockByNum();
                }
                else
                {
                    GoToLockByTime(0f);
                }
            }

        }

        /// <summary>
        /// Pausing saves everything with the wall-clock time, so CustomResume can add the time
        /// spent away.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            Debug.Log("******************* on application pause *************** pauseStatus: " + pauseStatus);
            if (pauseStatus)
            {
                PlayerPrefs.SetInt(STR_SAVE_INITUSENUM, InitUseNum);
                PlayerPrefs.SetInt(STR_SAVE_INITUSETIME, InitUseTime);
                PlayerPrefs.SetInt(STR_SAVE_USENUM, useNum);
                PlayerPrefs.SetInt(STR_SAVE_STATE, state);
                PlayerPrefs.SetFloat(STR_SAVE_TIMECOUNTER, timeCounter);
                // Stored as text because PlayerPrefs has no long or double setter; CustomResume
                // parses it back as a double.
                string curTimeStr = PTUtils.GetCurrentMilli().ToString();
                PlayerPrefs.SetString(STR_SAVE_CURTIME, curTimeStr);
                PlayerPrefs.Save();
            }
            else
            {
                CustomResume();
            }
        }


        /// <summary>
        /// 不想走暂停恢复生命周期，是防止在小米控件上中通知栏时，不唤起暂停，而是直接进入pause状态
        /// </summary>
        /// <param name="isFromStart"></param>
        public void CustomResume(bool isFromStart = false)
        {
            // With no stored state, the default is playing.
            state = (byte)PlayerPrefs.GetInt(STR_SAVE_STATE, STATE_PLAY);
            Debug.Log("***PTParentControl*** resume state:" + state);
            useNum = PlayerPrefs.GetInt(STR_SAVE_USENUM);
            // With no stored time, the default is now, so the time away counts as zero.
            string timeStr = PlayerPrefs.GetString(STR_SAVE_CURTIME, PTUtils.GetCurrentMilli().ToString());
            float timeCount = PlayerPrefs.GetFloat(STR_SAVE_TIMECOUNTER);
            double lastTime = double.Parse(timeStr);
            // Time away in milliseconds becomes seconds, e.g. 100 s saved into a lock plus 60000
            // ms away gives 160.
            timeCounter = (float)((PTUtils.GetCurrentMilli() - lastTime) / 1000 + timeCount);

            switch (state)
            {
                case STATE_LOCK_NUM:
                    GoToLockByNum();
                    break;
                case STATE_LOCK_TIME:
                    // A time lock counts the time away, so a lock that ran out during the pause
                    // ends on the next TickLockByTime.
                    GoToLockByTime(timeCounter);
                    break;
                case STATE_PLAY:
                    // Play time discards the time away, so sessions count only while the app runs.
                    timeCounter = timeCount;
                    GoToPlay();
                    break;
                default:
                    break;
            }
            // Runs last so that a new day overrides whatever state was restored.
            RestDate();
        }


        /// <summary>
        /// The values are minutes; lockValue 5 gives InitLockTime 300. A timeValue of int.MaxValue
        /// leaves InitUseTime as it was, since multiplying it by 60 would overflow.
        /// </summary>
        private void GetPlayInfoCallbackNew(int numValue, int timeValue, int lockValue)
        {

            Debug.Log("GetPlayInfoCallBack ***** useNum :" + numValue + "  useTime:" + timeValue + "  lockTime:" + lockValue);

            InitUseNum = numValue;
            if (timeValue != int.MaxValue)
            {
                InitUseTime = timeValue * 60;
            }
            InitLockTime = lockValue * 60;
            // Zero means unlimited, as in ParentForceCtr.
            if (InitUseNum == 0)
                InitUseNum = int.MaxValue;
            if (InitUseTime == 0)
                InitUseTime = int.MaxValue;
            // InitLockTime is not stored, so each run uses 300 until this message arrives.
            PlayerPrefs.SetInt(STR_SAVE_INITUSENUM, InitUseNum);
            PlayerPrefs.SetInt(STR_SAVE_INITUSETIME, InitUseTime);
            PlayerPrefs.Save();
            Debug.Log(InitUseNum + " InitUseNum ********** InitUseTime:" + InitUseTime);

        }



        void OnDestroy()
        {

        }
    }
}
