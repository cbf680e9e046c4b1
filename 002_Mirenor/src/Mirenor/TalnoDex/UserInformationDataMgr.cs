/*
 * Runs user-facing account requests: a delayed profile completion, a gift lookup, gift redemption
 * and visitor login. The gift lookup is a chain of HTTP callbacks: CheckGift asks for activity ids
 * and GotActivityIds queues them. RequestActivity and GotActivity then fetch one activity at a
 * time, collecting its cards into gifts until the queue is empty, and run the stored callback
 * once. Each flow has a progress flag that rejects overlapping calls while it is set. A successful
 * visitor login caches the new passport, resets task state and raises LOGIN_CHANGED.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mirenor.Passport;
using Mirenor.TalnoDex.Http;
using LitJson;
using Mirenor.TalnoDex.FairyGUIEx;


namespace Mirenor.TalnoDex
{

    public class UserInformationDataMgr : Singleton<UserInformationDataMgr>
    {
        private bool information_progressing = false;
        private bool gift_progressing = false;
        private Action gotGiftCallback;
		/// <summary>
		/// Reads true whatever is assigned, because the setter discards its value.
		/// </summary>
		public bool IsCompleted
		{
			get{return true;}
			set{var tem = value;}
		}

		/// <summary>
		/// Returns at once while a previous call is pending. Otherwise the coroutine reports
		/// success after two seconds and then clears the flag.
		/// </summary>
		public void FinishInformation(Action<bool> finishCallBack)
		{
			if (information_progressing)
				return;
			information_progressing = true;
			SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(FinishInformationRequset(finishCallBack));
		}

		private IEnumerator FinishInformationRequset(Action<bool> finishCallBack)
		{
			yield return new WaitForSeconds(2f);
			finishCallBack(true);
			information_progressing = false;

		}

        /// <summary>
        /// Set once a login is cached. After that, CheckGift does nothing for the life of this
        /// instance, whether the lookup succeeded or not.
        /// </summary>
        private bool GiftChecked = false;

        public void CheckGift(Action finishCallBack)
        {
            if (GiftChecked)
                return;

            if (!PassportDataMgr.Instance.Cached)
                return;

            GiftChecked = true;
            if (gift_progressing)
                return;
            gift_progressing = true;
            // Only this caller's callback is kept. It is cleared after it runs, so it fires once.
            gotGiftCallback = finishCallBack;
            CheckGiftCoroutine();
        }

        private void CallGotGiftCallback()
        {
            if (gotGiftCallback != null)
            {
                gotGiftCallback();
                gotGiftCallback = null;
            }
        }

        /// <summary>
        /// Queue of activity ids still to fetch. RequestActivity consumes it from the front.
        /// </summary>
        private List<int> _activityIds = new List<int>();
        /// <summary>
        /// Cards collected across all fetched activities. ReceiveGiftById empties it on success.
        /// </summary>
        private readonly List<GiftData> gifts = new List<GiftData>();

        private void CheckGiftCoroutine()
        {
            var response = new HttpResponse(this, GotActivityIds);
            var request = new HttpRequest(Singleton<NetWorkAddress>.Instance.StoreActivityIdsUrl, response);
            request.AddField("uid", PassportDataMgr.Instance.Data.UId);
            request.AddField("token", PassportDataMgr.Instance.Data.Token);
            request.AddField("appid", 8014);
            request.SendRequest();
        }

        private void GotActivityIds(HttpResponse response)
        {
            if(string.IsNullOrEmpty(response.ErrorMsg))
            {
                var data = response.JsonFormatData["data"];
                if (data != null)
                {
                    // The data field may be an array of objects or a single object, each holding
                    // activity_id. Both shapes append to the queue.
                    if (data.IsArray)
                    {
                        for (int i = 0; i < data.Count; i++)
                        {
                            _activityIds.Add((int)data[i]["activity_id"]);
                        }
                    }
                    else
                    {
                        int actId = (int)data["activity_id"];
                        _activityIds.Add(actId);
                    }
                }
                // An empty id list ends the lookup at once and runs the callback, as a failed
                // request does.
                if (_activityIds.Count > 0)
                {
                    RequestActivity();
                }
                else
                {
                    gift_progressing = false;
                    CallGotGiftCallback();
                }
            }
            else
            {
                gift_progressing = false;
                CallGotGiftCallback();
            }
        }

        private void RequestActivity()
        {
            // If the login cache is gone, the chain stops here and the stored callback is not run.
            if (!PassportDataMgr.Instance.Cached)
            {
                gift_progressing = false;
                return;
            }

            if (_activityIds.Count > 0)
            {
                string url = Singleton<NetWorkAddress>.Instance.StoreActivityUrl + "?activity_id=" + _activityIds[0];

                var response = new HttpResponse(this, GotActivity);
                var request = new HttpRequest(url, response);
                request.AddField("uid", PassportDataMgr.Instance.Data.UId);
                request.AddField("token", PassportDataMgr.Instance.Data.Token);
                request.AddField("appid", 8014);
                request.SendRequest();
                // The id is removed after the send, so the queue holds only ids not yet requested
                // when GotActivity checks it.
                _activityIds.RemoveAt(0);
            }
            else
            {
                gift_progressing = false;
                CallGotGiftCallback();
            }
        }

        private void GotActivity(HttpResponse response)
        {
            if(!string.IsNullOrEmpty(response.ErrorMsg))
            {
                FairyGUIUtils.ShowToast(response.ErrorMsg);
                gift_progressing = false;
                CallGotGiftCallback();
            }
            else
            {
                // Reads the card list and id under data.activity, and each card becomes a GiftData
                // carrying that activity id. For ids [5, 9], activity 5 is fetched and its cards
                // added, then activity 9, and only then does the callback run.
                var data = response.JsonFormatData["data"]["activity"]["card_list"];
                var actId = (int)response.JsonFormatData["data"]["activity"]["id"];
                if (data.IsArray && data.Count > 0)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        int card_id = (int)data[i]["card_id"];
                        int enabled = (int)data[i]["enabled"];
                        string desc = (string)data[i]["full_str"];
                        string type = (string)data[i]["type_name"];
                        gifts.Add(new GiftData(actId, card_id, enabled, desc, type));
                    }
                }
                if (_activityIds.Count > 0)
                {

                    this.RequestActivity();
                }
                else
                {
                    gift_progressing = false;
                    CallGotGiftCallback();
                }
            }
        }

        public bool HasUseAbleGift { get { return gifts.Count > 0; }}

        public int GiftCount { get { return gifts.Count; } }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later changes.
        /// </summary>
        public List<GiftData> GiftsRecord
        {
            get { return gifts; }
        }

        /// <summary>
        /// Matches on CardId, not ActivityId, and returns the first match or null.
        /// </summary>
        public GiftData GetGiftDataById(int id)
        {
            for (int i = 0; i < gifts.Count; i++)
            {
                if (gifts[i].CardId == id)
                {
                    return gifts[i];
                }
            }
            return null;
        }

        private Action receiveGiftCallback;
        private bool receivegift_progressing = false;

        private void CallReceiveGiftCallback()
        {
            if (receiveGiftCallback != null)
            {
                receiveGiftCallback();
                receiveGiftCallback = null;
            }
        }

        /// <summary>
        /// Sends id as activity_id. A call made while a request is pending is dropped, together
        /// with its callback.
        /// </summary>
        public void ReceiveGiftById(int id,Action callBack)
        {
            if (receivegift_progressing)
                return;

            receivegift_progressing = true;
            receiveGiftCallback = callBack;

            var response = new HttpResponse(this, ReceiveGiftResponse);
            var request = new HttpRequest(Singleton<NetWorkAddress>.Instance.StoreReceiveCardActivityUrl, response);
            request.AddField("uid", PassportDataMgr.Instance.Data.UId);
            request.AddField("token", PassportDataMgr.Instance.Data.Token);
            request.AddField("appid", 8014);
            request.AddField("activity_id",id);
            request.SendRequest();
        }

        private void ReceiveGiftResponse(HttpResponse response)
        {
            if(!string.IsNullOrEmpty(response.ErrorMsg))
            {
                FairyGUIUtils.ShowToast(response.ErrorMsg);
                CallReceiveGiftCallback();
            }
            else
            {
                FairyGUIUtils.ShowToast(LocalLanguage.GOT_COUPON_SUCCESS);
                // Success clears every collected gift, not only the redeemed one, so
                // HasUseAbleGift turns false.
                gifts.Clear();
                CallReceiveGiftCallback();
            }

            // The flag is cleared after the callback runs, so a callback that calls
            // ReceiveGiftById again is dropped.
            receivegift_progressing = false;
        }

        private bool visitorRequested;

        private Action _onVisitorCallBack;

        /// <summary>
        /// This is guarded by visitorRequested, which VisitorResponse resets on every path,
        /// including its early returns.
        /// </summary>
        public void VisitorLogin(Action onVisitorCallBack = null)
        {
            if (visitorRequested)
                return;

            visitorRequested = true;
            _onVisitorCallBack = onVisitorCallBack;
            SingletonComponent<PassportNetworkDispatcher>.Instance.AddMsgResponse(MsgResponseId.VIRTUAL_ACCOUNT, VisitorResponse);
            SingletonComponent<PassportNetworkDispatcher>.Instance.GetVirtualAccount();
        }

        public void VisitorResponse(string errorMsg, object data)
        {
            // Stays false when data is null or is not a JsonData, and that leads to the shared
            // tail with an error toast.
            bool isSuccus = false;
            if (data != null)
            {
                JsonData _data = data as JsonData;
                // Returns early after resetting visitorRequested.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    visitorRequested = false;
                    FairyGUIUtils.ShowToast(errorMsg);
                    if (_onVisitorCallBack != null)
					{
						_onVisitorCallBack.Invoke();
					}
					_onVisitorCallBack = null;
                    return;
                }

                if (_data != null)
                {
                    string strId = (string)_data["uid"];
                    int id;

                    try
                    {
                        // A uid that is not numeric aborts the login. This also resets
                        // visitorRequested.
                        id = Int32.Parse(strId);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(ex.Message);
                        visitorRequested = false;
                        FairyGUIUtils.ShowToast(errorMsg);
                        if (_onVisitorCallBack != null)
                        {
                            _onVisitorCallBack.Invoke();
                        }
                        _onVisitorCallBack = null;
                        return;
                    }
                    var expireTime = (int)_data["expire_time"];
                    var token = (string)_data["token"];
                    var refreshToken = (string)_data["refresh_token"];
                    // The display name joins the localized visitor label, an underscore and the
                    // parsed id.
                    string name = LocalLanguage.VISOTOR + "_" + id;

                    var passportData = new PassportData(id, name, token,
                        expireTime, refreshToken, true);
                    PassportDataMgr.Instance.CacheToLocal(passportData);

                    SingletonComponent<HttpManager>.Instance.Enable = true;
                    // Reset clears the readiness flags before the dispatch, and LOGIN_CHANGED then
                    // makes TaskManager rebuild its tasks for the new uid.
                    Singleton<TaskManager>.Instance.Reset();
                    GlobalEvent.Instance.Dispatch(GlobalEventId.LOGIN_CHANGED);
                    isSuccus = true;
                }
            }

            // Shared tail for a success or a null response. The early-return paths above skip the
            // keyboard adjustment.
            visitorRequested = false;
            if (!isSuccus)
            {
                FairyGUIUtils.ShowToast(errorMsg);
            }
            PTAndroidInterface.Instance.ExecuteKeyboardAdjust();
            if (_onVisitorCallBack != null)
            {
                _onVisitorCallBack.Invoke();
            }
            _onVisitorCallBack = null;
        }

    }

    /// <summary>
    /// Immutable record of one card from an activity's card list, built by GotActivity.
    /// </summary>
    public class GiftData
    {
        public int ActivityId { get; private set; }

        public int CardId { get; private set; }

        public int Enabled { get; private set; }

        public string ActivityDesc { get; private set; }

        public string Type { get; private set; }

        public GiftData(int activityId, int cardId, int enable, string desc, string type)
        {
            ActivityId = activityId;
            CardId = cardId;
            Enabled = enable;
            ActivityDesc = desc;
            Type = type;
        }


    }

}
