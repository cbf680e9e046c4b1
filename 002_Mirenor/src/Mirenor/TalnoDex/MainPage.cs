/*
 * Builds the home screen: a horizontal carousel of book covers from configs with a positive
 * visible slot, plus AR, market, menu and message entries. Init loads the sorted books and sets
 * the carousel's item count, which makes OnRenderBookItem build the covers, spacers, market card
 * and indicator dots. While the list scrolls, OnScrollEffect slides the indicator, and OnScrollEnd
 * picks the centered book and stores its id as the current book, which book clicks and the AR
 * button then read. OnShow adds the login-changed listener that OnHide removes, refreshes status
 * through OnLoginSuccess and scrolls back to the current book.
 */
using FairyGUI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.I18n;
using Mirenor;
using Mirenor.Passport;
namespace Mirenor.TalnoDex
{
    public class MainPage : BasePage
    {
        private GComponent _bookShowCom;
        private GList _bookList;
        /// <summary>
        /// Books with a positive VisibleSlot, ordered by slot. List item i shows entry i - 1
        /// because item 0 is a hidden spacer.
        /// </summary>
        private List<BookShowInfo> _bookShowList;
        private GGraph _newMsgMark;
        /// <summary>
        /// Marker that slides over the row of dots to show which book is in view. It starts on the
        /// first dot and is drawn above the dots.
        /// </summary>
        private GObject _scrollerSignal;
        /// <summary>
        /// Scroll position at the previous OnScrollEffect call, so each call moves the marker only
        /// by the change since then.
        /// </summary>
        private float _lastScrollPosx;
        /// <summary>
        /// Example: dots 30 apart and items 960 apart (width plus column gap) give 0.03125, so
        /// scrolling one item moves the marker one dot.
        /// </summary>
        private float _dotScrollScalor;  // scrollpane 和 dot 滚动比值
        private float _scrollStep;
        private GComponent _msgBtn;
        /// <summary>
        /// Extra list items beyond the books: a leading hidden spacer, the market card and a
        /// trailing hidden spacer. Paibot devices have no market card and use one fewer.
        /// </summary>
        private const int _pageCount = 3; //上中下
        private bool _isPaibotDevice;
        /// <summary>
        /// Market card built by OnRenderBookItem on non-Paibot devices only; the scroll handlers
        /// read its character there.
        /// </summary>
        private GObject marketobj;
        public MainPage() { }

        public override void Init()
        {
            _isPaibotDevice = Utils.IsPaibot();
            _msgBtn = _rootCom.GetChild("button_msg").asCom;
            _newMsgMark = _msgBtn.GetChild("new").asGraph;
            _newMsgMark.visible = false;
            var mask = _rootCom.GetChild("mask").asCom;
            mask.visible = false;
            _rootCom.GetChild("button_ar").asButton.onClick.Set(OnBtnAREvent);

            // Must run before the item count is set below, since both the count and
            // OnRenderBookItem read _bookShowList.
            ReadBookConfig();
            _bookShowCom = FairyGUIUtils.CreateObject("BookDetail", "BookShowPage", _rootCom, 0).asCom;
            _bookShowCom.SetSize(_rootCom.size.x, _rootCom.size.y);
            _bookShowCom.AddRelation(_rootCom, RelationType.Size);
            _scrollerSignal = _bookShowCom.GetChild("rectangle");
            _bookList = _bookShowCom.GetChild("book_list").asList;
            _bookList.selectionMode = ListSelectionMode.None;
            _bookList.scrollItemToViewOnClick = false;
            // The renderer is attached before the real count is set, so the items created by the
            // count below pass through OnRenderBookItem.
            _bookList.numItems = 0;
            _bookList.itemRenderer = OnRenderBookItem;
            // Example with 4 books: most devices get 7 items (spacer, books 1 to 4, market card,
            // spacer), and Paibot gets 6 because it has no market card.
            if (_isPaibotDevice)
            {
                _bookList.numItems = _bookShowList.Count + _pageCount - 1;
            }
            else
            {
                _bookList.numItems = _bookShowList.Count + _pageCount;
            }
            _bookList.scrollPane.onScroll.Add(OnScrollEffect);
            _bookList.scrollPane.onScrollEnd.Add(OnScrollEnd);

            Singleton<AdvertisementData>.Instance.RequestAdsImage();
            InitPageEntry();
        }


        /// <summary>
        /// 进入商城或用户中心，若用户未登录，则触发登录流程
        /// </summary>
        private void InitPageEntry()
        {
            GButton marketBtn = _rootCom.GetChild("btn_market").asButton;
            GButton entryBtn;
            if(_isPaibotDevice)
            {
                marketBtn.visible = false;
                _rootCom.GetChild("btn_personCenter").asButton.visible = false;
                entryBtn = _rootCom.GetChild("button_menu").asButton;
                _rootCom.GetChild("btn_personCenter").visible = false;
            }
            else
            {
                marketBtn.onClick.Add(delegate {
                    // Login is required when no passport is cached or the cached one is temporary.
                    // Because && binds tighter than ||, this reads as !Cached || Data.Tmp.
                    if (!PassportDataMgr.Instance.Cached || PassportDataMgr.Instance.Cached && PassportDataMgr.Instance.Data.Tmp)
                    {
                        PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
                    }
                    else
                    {
                        Hide();
                        PageMgr.Instance.ShowPage<MarketWnd>("ARParadise", "MarketWnd");
                    }
                });
                entryBtn = _rootCom.GetChild("btn_personCenter").asButton;
                _rootCom.GetChild("button_menu").visible = false;
            }

            entryBtn.asButton.onClick.Add(delegate
            {
                if (!PassportDataMgr.Instance.Cached || PassportDataMgr.Instance.Cached && PassportDataMgr.Instance.Data.Tmp)
                {
                    PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
                }
                else
                {
                    Hide();
                    PageMgr.Instance.ShowPage<MenuPage>("TalnoDex", "MenuPage");
                }

            });

            // Messages need only a cached passport, temporary or not. Opening them clears both the
            // badge and the manager's new-message flag.
            _rootCom.GetChild("button_msg").asButton.onClick.Add(delegate
            {
                if (!PassportDataMgr.Instance.Cached)
                {
                    PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
                    return;
                }

                Hide();
                PageMgr.Instance.ShowPage<MsgPage>("TalnoDex", "MsgPage",PageShowType.FromRight);
                _newMsgMark.visible = false;
                Singleton<NotificationManager>.Instance.HasNewMsg = false;
            });
        }

        /// <summary>
        /// 书籍显示的处理
        /// </summary>
        private void ReadBookConfig()
        {
            _bookShowList = new List<BookShowInfo>();

            foreach (BookSD sd in Singleton<HssdManager>.Instance.Data.Books.Values)
            {
                if (sd.VisibleSlot > 0)
                {
                    BookShowInfo info = new BookShowInfo();
                    info.bookid = sd.BookId;
                    info.bookCfg = sd;
                    info.slot = sd.VisibleSlot;
                    _bookShowList.Add(info);
                }
            }
            // Sorts ascending by slot. List.Sort is not stable, so books sharing a slot may appear
            // in any order.
            _bookShowList.Sort((a, b) =>
            {
                if (a.slot < b.slot)
                    return -1;
                else if (a.slot > b.slot)
                    return 1;

                return 0;
            });
        }

        /// <summary>
        /// Builds list item index. Index 0 and the last index stay hidden as spacers, 1 to Count
        /// hold books, and Count + 1 holds the market card except on Paibot. With 4 books off
        /// Paibot, index 5 is the market card and index 6 is the trailing spacer.
        /// </summary>
        private void OnRenderBookItem(int index, GObject obj)
        {
            if (index == 0 || index == _bookShowList.Count + (_isPaibotDevice ? 1 : 2))
            {
                obj.visible = false;
                return;
            }
            if (!_isPaibotDevice&&index == _bookShowList.Count + 1)
            {
                marketobj = FairyGUIUtils.CreateObject("BookDetail", "market", obj.asCom);
                marketobj.name = "market";
                marketobj.xy = Vector2.zero;
                marketobj.size = obj.size;
                marketobj.AddRelation(obj, RelationType.Size);
                marketobj.asCom.GetChild("enterBtn").asButton.onClick.Set(() =>
                {
                    if (!PassportDataMgr.Instance.Cached || PassportDataMgr.Instance.Cached && PassportDataMgr.Instance.Data.Tmp)
                    {
                        PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
                    }
                    else
                    {
                        MarketWnd.OpenWnd();
                    }
                });

                marketobj.asCom.GetChild("char").displayObject.gameObject.AddComponent<CharacterGyroEffect>().gObj = marketobj.asCom.GetChild("char");
            }
            if (index > _bookShowList.Count || index < 0) return;
            BookShowInfo bookInfo = _bookShowList[index-1];
            GObject bv = FairyGUIUtils.CreateObject("BookDetail", I18nMgr.Localized(bookInfo.bookCfg.CoverShowURL), obj.asCom);
            bv.name = "book" + bookInfo.bookid;
            bv.xy = Vector2.zero;
            bv.size = obj.size;
            bv.AddRelation(obj, RelationType.Size);

            bookInfo.book = bv;
            bookInfo.character = bookInfo.book.asCom.GetChild("char");
            bookInfo.characterOriPos = bookInfo.character.xy;
            bookInfo.characterGyroEff = bookInfo.character.displayObject.gameObject.AddComponent<CharacterGyroEffect>();
            bookInfo.characterGyroEff.gObj = bookInfo.character;

            bv.onClick.Set(() =>
            {
                OnClickBook(bookInfo);
            });

            // Runs once, when the first book renders, because the dots and marker need this item's
            // width and the list gap to derive the scroll ratio.
            if (index == 1)
            {     // 打点
                GImage dot = _bookShowCom.GetChild("dot").asImage;
                float dotStep = _scrollerSignal.width;
                // Centers the dot row on screen. Example: a width of 1080, dots 30 apart and 4
                // books give (1080 - 90) / 2 = 495, so the dots sit at 495, 525, 555 and 585.
                float dotPosx = (GRoot.inst.width - dotStep * (_bookShowList.Count - 1)) * 0.5f;

                dot.SetPivot(0.5f, 0.5f, true);
                dot.x = dotPosx;
                dotPosx += dotStep;
                for (int i = 1; i < _bookShowList.Count; i++)
                {
                    GImage addDot = new GImage();
                    addDot.texture = dot.texture;
                    _bookShowCom.AddChild(addDot);
                    addDot.SetPivot(0.5f, 0.5f, true);
                    addDot.xy = new Vector2(dotPosx, dot.y);
                    dotPosx += dotStep;
                }

                _scrollerSignal.SetPivot(0.5f, 0.5f, true);
                _scrollerSignal.xy = dot.xy;
                _scrollerSignal.sortingOrder = 100;     // 放到最上层
                _scrollStep = obj.width + _bookList.columnGap;
                _dotScrollScalor = dotStep / _scrollStep;    // scrollerSignal 滚动量/滚动条滚动量
            }
        }

        /// <summary>
        /// 初始化书籍列表
        /// </summary>
        /// <returns>The book scroll.</returns>
        private IEnumerator InitBookScroll()
        {
            // Waits a frame before reading item positions and scrolling the list.
            yield return 0;
            foreach (BookShowInfo info in _bookShowList)    // 将滚动条滚到对应的书本位置
            {
                if (info.bookid == Singleton<BookManager>.Instance.CurBookID)
                {
                    // Scrolls so the current book's center meets the view center. Example: item x
                    // 1920 and width 900 give a center of 2370, so a 1080-wide view gets posX
                    // 1830.
                    float midPos = info.book.parent.x + info.book.width * 0.5f;
                    _bookList.scrollPane.posX = midPos - _bookList.viewWidth * 0.5f;
                    break;
                }
            }
            _lastScrollPosx = _bookList.scrollPane.scrollingPosX;

            // Then, a frame apart, refreshes the marker and runs the center check, so the
            // character effect and the current book match the restored position.
            yield return 0;
            OnScrollEffect();
            yield return 0;
            OnScrollEnd();
        }

        /// <summary>
        /// 滚动效果函数
        /// </summary>
        private void OnScrollEffect()
        {
            // Example: moving the scroll from 0 to 960 with ratio 0.03125 gives posDelta -30, so
            // the marker's x grows by 30, one dot to the right.
            float posDelta = _dotScrollScalor * (_lastScrollPosx - _bookList.scrollPane.scrollingPosX); // 滚动条上的点的滚动量
            _scrollerSignal.x -= posDelta;
            _lastScrollPosx = _bookList.scrollPane.scrollingPosX;

            // Book characters stop their gyro effect while the list moves; OnScrollEnd turns it
            // back on for the centered one.
            foreach (BookShowInfo info in _bookShowList)
            {
                info.characterGyroEff.doGyro = false;
            }
            if(!_isPaibotDevice)
            {
                CharacterGyroEffect marketGyroEff = marketobj.asCom.GetChild("char").displayObject.gameObject.GetComponent<CharacterGyroEffect>();
                if (marketGyroEff != null)
                {
                    marketGyroEff.doGyro = true;
                }
            }
        }

        /// <summary>
        /// 滚动停止后，确保所有角色在正确的位置
        /// </summary>
        private void OnScrollEnd()
        {
            // Puts every book character back at the position saved when it was rendered.
            for (int i = 0; i < _bookShowList.Count; i++)
            {
                _bookShowList[i].character.xy = _bookShowList[i].characterOriPos;
            }

            // 找到中心位置的书并播放人物动画
            BookShowInfo centerBook = null;
            // Uses the first book's width for every item, so Count must be above zero. midPos is
            // the content x at the view center, and curPosx is the item x that would center an
            // item there.
            float halfWidth = _bookShowList[0].book.width * 0.5f;
            float midPos = _bookList.scrollPane.posX + _bookList.viewWidth * 0.5f;
            float curPosx = midPos - halfWidth;
            foreach (BookShowInfo info in _bookShowList)
            {
                // Example: posX 1830, a 1080-wide view and item width 900 give midPos 2370 and
                // curPosx 1920. The first book in slot order whose item x lies strictly between
                // 1470 and 2370 is taken.
                if (Mathf.Abs(curPosx - info.book.parent.x) < halfWidth)
                {
                    centerBook = info;
                    break;
                }
            }

            if (centerBook == null)
            {
                // When no book is centered, the market card counts if it is centered and its
                // character effect starts; otherwise the positions are logged.
                if (!_isPaibotDevice && Mathf.Abs(curPosx - marketobj.parent.x) < halfWidth)
                {
                    //播放商城露出来的角色动画
                    CharacterGyroEffect marketGyroEff = marketobj.asCom.GetChild("char").displayObject.gameObject.GetComponent<CharacterGyroEffect>();
                    marketGyroEff.doGyro = true;
                }

                else
                {
                    Debug.LogErrorFormat(">>>>> can't find center book, scrollpane: {0}, mid: {1}, bookPosx: {2}", _bookList.scrollPane.posX, midPos, curPosx);
                    foreach (BookShowInfo info in _bookShowList)
                    {
                        Debug.LogError(">>>>>book: " + info.book.parent.x);
                    }
                }
            }
            else
            {
                centerBook.characterGyroEff.doGyro = true;
                // The stored id decides which book OnClickBook accepts and which book
                // InitBookScroll and the AR button use.
                Singleton<BookManager>.Instance.CurBookID = centerBook.bookid;
            }
        }

        /// <summary>
        /// 点击某本书
        /// </summary>
        /// <param name="clickedBook">Clicked book.</param>
        private void OnClickBook(BookShowInfo clickedBook)
        {
            // Needs a cached passport; unlike the market and menu entries, a temporary one is
            // accepted.
            if (!PassportDataMgr.Instance.Cached)
            {
                PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
                return;
            }

            // Only the centered book, whose id OnScrollEnd stored as current, opens; taps on
            // neighboring covers are ignored.
            if (clickedBook.bookid != Singleton<BookManager>.Instance.CurBookID)
            {
                return;
            }
            Hide();
            // Book id 4 opens PhotoStudioPage instead of a book detail page; other books open the
            // page matching their BookStatus.
            if(clickedBook.bookid == 4)
            {
                PageMgr.Instance.ShowPage<PhotoStudioPage>("ARPhotoStudio", "PhotoStudioPage");
            }
            else
            {
                switch (clickedBook.BookStatus)
                {
                    case BookStatus.Owned:
                        PageMgr.Instance.ShowPage<BookPage>("BookDetail", "OwnedBook");
                        break;
                    case BookStatus.New:
                        PageMgr.Instance.ShowPage<NewBookPage>("BookDetail", "NewBook");
                        break;
                    case BookStatus.UnPublish:
                        PageMgr.Instance.ShowPage<UnPublishBookPage>("BookDetail", "UnavailableBook");
                        break;
                }
            }
            Singleton<DataCollectHandler>.Instance.Event("click_book" + clickedBook.bookid);
        }

        #region override functions

        protected override void OnShow()
        {
            // The gift notice shows only to users with a cached passport on non-Paibot devices.
            if(!Utils.IsPaibot() && PassportDataMgr.Instance.Cached)
            {
                GiftNoticeWnd.OpenWnd();
            }
            // Paired with RemoveListener in OnHide, so the page reacts to login changes only while
            // shown.
            GlobalEvent.Instance.AddListener(GlobalEventId.LOGIN_CHANGED, OnLoginSuccess, EPriority.Low);
            Singleton<DataCollectHandler>.Instance.Event("enter_mainpage");
            // With no cached passport and a network available, the mask stays up during visitor
            // login; otherwise book status is refreshed at once.
            if (!PassportDataMgr.Instance.Cached && Application.internetReachability != NetworkReachability.NotReachable)
            {
                ShowMask(true);
                Singleton<UserInformationDataMgr>.Instance.VisitorLogin(delegate
                {
                    ShowMask(false);
                });
            }
            else
            {
                OnLoginSuccess(null);
                ShowMask(false);
            }
            // Started on every show, so the carousel returns to the current book each time.
            StartCoroutine(InitBookScroll());
        }

        protected override void OnHide()
        {
            GlobalEvent.Instance.RemoveListener(GlobalEventId.LOGIN_CHANGED, OnLoginSuccess);
        }

        public void OnLoginSuccess(object obj)
        {
            foreach (BookShowInfo info in _bookShowList)
            {
                // Status depends only on IsPublished: published books become Owned and others
                // become UnPublish.
                if (!info.bookCfg.IsPublished)
                {
                    info.BookStatus = BookStatus.UnPublish;
                }
                else
                {
                    info.BookStatus = BookStatus.Owned;
                }
            }
            // With a passport cached, the mask is raised and is cleared when the avatar request
            // calls back; the notification reply sets the message badge.
            if(PassportDataMgr.Instance.Cached)
            {
                ShowMask(true);
                Singleton<NotificationManager>.Instance.RequestNotifications(delegate
                {
                    _newMsgMark.visible = Singleton<NotificationManager>.Instance.HasNewMsg;
                });
                PassportDataMgr.Instance.GetAvatarImage(delegate
                {
                    ShowMask(false);
                });
            }
        }

        private void ShowMask(bool isShow)
        {
            var mask = _rootCom.GetChild("mask").asCom;
            mask.visible = isShow;
        }


        private void OnBtnAREvent()
        {
            if (!PassportDataMgr.Instance.Cached)
            {
                PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
                return;
            }
            // The current book, set by OnScrollEnd, picks the AR path: id 4 goes through
            // PhotoStudioPage.ShowARScene and others through PageMgr.OpenARScene. Both callbacks
            // show MainPage again using this page's packageName and resName.
            if (Singleton<BookManager>.Instance.CurBookID == 4)
            {
                PhotoStudioPage.ShowARScene(delegate
                {
                    PageMgr.Instance.ShowPage<MainPage>(packageName, resName, PageShowType.Normal);
                }, true);
            }
            else {
                PageMgr.Instance.OpenARScene(delegate
                {
                    PageMgr.Instance.ShowPage<MainPage>(packageName, resName, PageShowType.Normal);
                }, true, PageComponentType.ARPage_Normal);
            }

            Umeng.Analytics.Event("click_main_page_ar_btn");
        }
        #endregion
    }
}
