/*
 * Shows a popup that lists the gifts the user can claim, with one button per gift record and one
 * more button that claims the first record. OpenWnd asks UserInformationDataMgr to check gifts,
 * and shows the window only when MainPage exists and a usable gift is reported. After each claim
 * the list is rebuilt from GiftsRecord, and the window closes itself once no usable gift remains.
 */
using System;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.Passport;

namespace Mirenor.TalnoDex
{
    public class GiftNoticeTile
    {
        /// <summary>
        /// On each click the gift is looked up by the tile's card id and then claimed by its
        /// activity id; ClickCallBack runs when the claim reports back.
        /// </summary>
        public GiftNoticeTile(int key, GButton item, Action ClickCallBack)
        {
            item.onClick.Add(() =>
            {
                GiftData gift = Singleton<UserInformationDataMgr>.Instance.GetGiftDataById(key);
                Singleton<UserInformationDataMgr>.Instance.ReceiveGiftById(gift.ActivityId, ClickCallBack);
            });
        }
    }

    public class GiftNoticeWnd : BasePage
    {
        public GiftNoticeWnd()
        {
        }

        public static void OpenWnd()
        {
            Singleton<UserInformationDataMgr>.Instance.CheckGift(() =>
            {
                if (PageMgr.Instance.GetPage<MainPage>() != null && Singleton<UserInformationDataMgr>.Instance.HasUseAbleGift)
                {
                    PageMgr.Instance.ShowPage<GiftNoticeWnd>("ARParadise", "GiftNoticeWnd");
                }
            });

        }

        public static void CloseWnd() 
        {
            PageMgr.Instance.RemovePage<GiftNoticeWnd>();
        }

        public override void Init()
        {
            base.Init();
            _rootCom.GetChild("closeBtn").asButton.onClick.Add(CloseBtnClicked);
            _rootCom.GetChild("getBtn").asButton.onClick.Add(GetBtnClicked);
            RefreshList();
        }

        /// <summary>
        /// Rebuilds every tile from GiftsRecord, or closes the window when no usable gift is left.
        /// At most three rows are shown: with five gifts of height 80 and a lineGap of 10, showNum
        /// is 3 and the height is 80*3 + 10*2 = 260.
        /// </summary>
        public void RefreshList()
        {
            if (!Singleton<UserInformationDataMgr>.Instance.HasUseAbleGift)
            {
                CloseWnd();
                return;
            }

            GList list = _rootCom.GetChild("list").asList;
            list.RemoveChildren();

            int num = 0;
            float height = 0f;
            foreach (var v in Singleton<UserInformationDataMgr>.Instance.GiftsRecord)
            {
                GButton go = FairyGUIUtils.CreateObject("ARParadise", "GiftTile", list, list.numChildren).asButton;
                height = go.height;
                go.text = v.ActivityDesc;
                // Passing RefreshList as the callback makes each tile's claim rebuild this list.
                GiftNoticeTile listTile = new GiftNoticeTile(v.CardId, go, RefreshList);
                num++;
            }
            int showNum = num > 3 ? 3 : num;              
            list.height = (height*showNum) + (list.lineGap* (showNum-1));
        }

        public void CloseBtnClicked(EventContext context)
        {
            CloseWnd();
        }

        public void GetBtnClicked(EventContext context)
        {
            if (Singleton<UserInformationDataMgr>.Instance.HasUseAbleGift)
            {
                // Claims the first record; once the claim reports back, the list is refreshed and
                // the delayed follow-up window is started.
                GiftData gift = Singleton<UserInformationDataMgr>.Instance.GiftsRecord[0];
                Singleton<UserInformationDataMgr>.Instance.ReceiveGiftById(gift.ActivityId, ()=> 
                {
                    RefreshList();
                    SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(LazyOpenMarketWindow());
                });
            }
        }

        System.Collections.IEnumerator LazyOpenMarketWindow() 
        {
            yield return new UnityEngine.WaitForSeconds(2f);
            // When passport data is not cached, or is cached with Tmp set, the login panel opens;
            // otherwise the market window opens.
            if (!PassportDataMgr.Instance.Cached || (PassportDataMgr.Instance.Cached && PassportDataMgr.Instance.Data.Tmp))
            {
                PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
            }
            else 
            {
                MarketWnd.OpenWnd();
            }
        }
    }
}
