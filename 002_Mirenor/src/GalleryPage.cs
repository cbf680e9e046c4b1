/*
 * Drives the gallery screen: a card list with page buttons, a sort menu and a tab switching
 * between a client-side and a network gallery. Both Gallery objects share the same list, page text
 * and mask callback, and every refresh, page or sort request goes to the one held in _curGallery.
 * Showing the page turns on the input mask until GalleryManager finishes loading; the galleries
 * receive ShowMask as DisableUserInput, and nothing in this page hides the mask again. When the
 * current book ID is 4, showing, hiding and switching tabs also fire the personal and network
 * gallery guide steps.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using Mirenor.TalnoDex;
using RalviTor.AssetBundles;
using System.Collections;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.FairyGUIEx;
using RalviTor.Core;

public class GalleryPage : BasePage
{
	//----- 基本 -----
	protected GComponent _sortMenuPanel; //排序菜单
	protected GList _cardItemList; //画廊图片

    protected GTextField _pageNums;  //当前页码显示
    protected GObject _sortTimeImage; //时间排序箭头显示
    protected GObject _sortThumbsImage; //认可数箭头显示
    protected GObject _mask; //面板强制输入遮罩

    /// <summary>
    /// Starts as the client gallery and is swapped by the tab button.
    /// </summary>
    protected Gallery _curGallery;
    protected Dictionary<Gallery.eType, Gallery> _galleryDict;

    private GComponent tab;

	public override void Init()
	{
		GComponent topCom = _rootCom.GetChild ("top").asCom;

		//----- 基本 -----
		topCom.GetChild ("button_back").onClick.Add (BackBtnEvent);

		// 卡片排序菜单相关
		topCom.GetChild ("sort_card_menu_btn").onClick.Add (SortCardMenuBtnEvent);

		_sortMenuPanel = topCom.GetChild ("sort_card_menu_panel").asCom;
		_sortMenuPanel.visible = false;

		GComponent sortThumbsBtnCom = _sortMenuPanel.GetChild("sort_thumbs_up").asCom;
		// Set rather than Add, so these sort buttons keep only this handler.
		sortThumbsBtnCom.onClick.Set(BtnOnSortThumbsUp);
        _sortThumbsImage = sortThumbsBtnCom.GetChild("image");

		GComponent sortTimeBtnCom = _sortMenuPanel.GetChild("sort_time").asCom;
		sortTimeBtnCom.onClick.Set(BtnOnSortTime);
        _sortTimeImage = sortTimeBtnCom.GetChild("image");

		// 画廊相关
	    _cardItemList = _rootCom.GetChild("card_list").asList;

		_rootCom.GetChild("pre_page_btn").onClick.Add(BtnPrePage);
		_rootCom.GetChild("next_page_btn").onClick.Add(BtnNextPage);
		_pageNums = _rootCom.GetChild("page_nums").asTextField;

        _mask = _rootCom.GetChild("mask");

        //tips
        topCom.GetChild("gallery_tips").visible = false;

        //tab
        tab = topCom.GetChild("gallery_tab").asCom;
        tab.GetChild("button").onClick.Add(ToggleGalleryBtnEvent);

        _galleryDict = new Dictionary<Gallery.eType, Gallery>();
        // Both entries share one list and page text, so a tab switch redraws the same widgets
        // instead of keeping two views.
        _galleryDict.Add(Gallery.eType.Client, new ClientGallery() { itemList = _cardItemList, pageText = _pageNums, galleryPage = this, DisableUserInput = ShowMask });
        _galleryDict.Add(Gallery.eType.Network, new NetworkGallery() { itemList = _cardItemList, pageText = _pageNums, galleryPage = this, DisableUserInput = ShowMask });

        _curGallery = _galleryDict[Gallery.eType.Client];
    }

	protected override void OnDispose()
	{
        PTResourceManager.UnloadAssetBundle(GalleryManager.Instance.DefaultUVBundleName(-1), true);
	}

    protected override void OnShow()
	{
        if (BookManager.Instance.CurBookID == 4)
        {
            GuideManager.Instance.DoGuide("gallary_personal", "个人画廊");
        }
        Utils.RegisterBackKeyListener(this, BackBtnEvent);
        CoroutineHelper.Instance.StartCoroutine(WaitShowGallery());
	}

	/// <summary>
	/// Polls once per frame until GalleryManager reports loading finished, so this first refresh
	/// waits for loaded data while the mask blocks input.
	/// </summary>
	IEnumerator WaitShowGallery()
    {
        ShowMask(true);
        while (!GalleryManager.Instance.IsLoadFinish)
        {
            yield return 0;
        }
        _curGallery.Refresh();
    }

    //刷新画廊
    public void Refresh()
    {
        ShowMask(true);
        _curGallery.Refresh();
    }

    protected override void OnHide()
	{
        if (BookManager.Instance.CurBookID == 4)
        {
            GuideManager.Instance.DoGuide("gallary_personal", "个人画廊结束");
            GuideManager.Instance.DoGuide("gallary_net", "网络画廊结束");            
        }
        Utils.UnRegisterBackKeyListener (this);
	}

    public void ShowMask(bool isShow)
    {
        _mask.visible = isShow;
    }

    // 返回
    void BackBtnEvent()
    {
        // While either gallery guide is running the back button does nothing.
        if (GuideManager.Instance.IsGuideing("gallary_personal") || GuideManager.Instance.IsGuideing("gallary_net"))
        {
            return;
        }

        // Leaving returns to PhotoStudioPage for book 4 and to BookPage otherwise.
        PageMgr.Instance.RemovePage(this);
        if (BookManager.Instance.CurBookID == 4)
        {
            PageMgr.Instance.ShowPage<PhotoStudioPage>();
        }
        else
        {
            PageMgr.Instance.ShowPage<BookPage>();
        }
    }

    // 切换个人画廊与网络画廊
    void ToggleGalleryBtnEvent(EventContext context)
    {
        // The tab controller flips between index 0 (client gallery) and 1 (network gallery): 1 - 0
        // gives 1, 1 - 1 gives 0. Guide steps for the tab being left and entered fire only for
        // book 4, and the sort menu is closed after the switch.
        Controller controller = ((GObject)context.sender).parent.GetController("controller");
        controller.selectedIndex = 1 - controller.selectedIndex;
        if (controller.selectedIndex == 0)
        {
            if (BookManager.Instance.CurBookID == 4)
            {
                GuideManager.Instance.DoGuide("gallary_net", "网络画廊结束");
                GuideManager.Instance.DoGuide("gallary_personal", "个人画廊");
            }
            _curGallery = _galleryDict[Gallery.eType.Client];
        }
        else
        {
            if (BookManager.Instance.CurBookID == 4)
            {
                GuideManager.Instance.DoGuide("gallary_personal", "个人画廊结束");
                GuideManager.Instance.DoGuide("gallary_net", "网络画廊");
            }
            _curGallery = _galleryDict[Gallery.eType.Network];
        }
        _curGallery.Refresh();

        Resources.UnloadUnusedAssets ();

        _sortMenuPanel.visible = false;
    }

    // 上一页
    void BtnPrePage ()
	{
        // Nothing here checks page bounds; unused assets are unloaded after each page turn.
        _curGallery.ChangePage(-1);

        Resources.UnloadUnusedAssets ();
	}

    // 下一页
    void BtnNextPage ()
	{
        _curGallery.ChangePage(1);

        Resources.UnloadUnusedAssets ();
	}

    // 排序按钮事件
    void BtnOnSortThumbsUp ()
	{
		Debug.Log ("-----BtnOnSortThumbsUp------");


        _sortMenuPanel.visible = false;

		// From any sort except THUMBS_UP_DESC the first press sorts by thumbs-up descending; a
		// second press flips to ascending.
		GalleryImageSort curSortType = _curGallery.curSortType == GalleryImageSort.THUMBS_UP_DESC ? GalleryImageSort.THUMBS_UP_ASC : GalleryImageSort.THUMBS_UP_DESC;
        _curGallery.Sort(curSortType);
	}

	void BtnOnSortTime ()
	{
		Debug.Log ("-----BtnOnSortTime------");


        _sortMenuPanel.visible = false;

		// Time works the other way round: anything but TIME_ASC becomes TIME_ASC, and TIME_ASC
		// becomes TIME_DESC.
		GalleryImageSort curSortType = _curGallery.curSortType ==  GalleryImageSort.TIME_ASC ? GalleryImageSort.TIME_DESC : GalleryImageSort.TIME_ASC;
        _curGallery.Sort(curSortType);
	}


	void SortCardMenuBtnEvent ()
	{
		Debug.Log ("-----------SortCardMenuBtnEvent-------------");

		// Only on opening is the arrow for the active sort shown, rotated 0 for ascending and 180
		// for descending, with the other arrow hidden.
		_sortMenuPanel.visible = !_sortMenuPanel.visible;

		if(_sortMenuPanel.visible == false)
		{
			return;
		}

        switch(_curGallery.curSortType)
		{
		case GalleryImageSort.TIME_ASC:
			_sortTimeImage.visible = true;
			_sortTimeImage.rotation = 0;

			_sortThumbsImage.visible = false;
            break;
		case GalleryImageSort.TIME_DESC:
			_sortTimeImage.visible = true;
			_sortTimeImage.rotation = 180;

			_sortThumbsImage.visible = false;
			break;
		case GalleryImageSort.THUMBS_UP_ASC:
			_sortThumbsImage.visible = true;
			_sortThumbsImage.rotation = 0;

			_sortTimeImage.visible = false;
			break;
		case GalleryImageSort.THUMBS_UP_DESC:
			_sortThumbsImage.visible = true;
			_sortThumbsImage.rotation = 180;

			_sortTimeImage.visible = false;
			break;
		}
	}

	/// <summary>
	/// The callback passed to OpenARScene shows a GalleryPage again with this page's package and
	/// resource names.
	/// </summary>
	public void EnterARScan(PageComponentType arPageComType)
	{
		Debug.Log ("进入AR卡片扫描界面");

		this.Hide ();

        PageMgr.Instance.OpenARScene(()=>
        {
            PageMgr.Instance.ShowPage<GalleryPage> (packageName, resName, PageShowType.Normal);
        }, false, arPageComType);

        //跳转场景之后埋点
        Singleton<DataCollectHandler>.Instance.Event("enter_addcharacter");
    }

    /// <summary>
    /// Returns false without leaving the page when camera permission is missing or a role download
    /// for the image's book is running. Role and book come from clientInfo when it is non-null,
    /// otherwise from networkInfo, so one of them must be given. A default client image passes a
    /// null texture with isDefault true; any other image passes a copy made with Instantiate. The
    /// AR component is picked by which info was supplied.
    /// </summary>
    public bool EnterARPreview(Texture cardTexture, GalleryImageInfo clientInfo, GalleryNetworkImageInfo networkInfo)
    {
		if (!PTUniInterface.HasCameraPermission()) 
		{
			PTUniInterface.GotoCameraPermissionSettingView ("未打开摄像头权限", "立即前往", "暂不打开");
			return false;
		}

        int roleID;
        int bookID;
        if (clientInfo != null)
        {
            roleID = clientInfo.roleID;
            bookID = clientInfo.bookID;
        }
        else
        {
            roleID = networkInfo.role_id;
            bookID = networkInfo.book_id;
        }

		BookDownloader downloader = SingletonComponent<BookDownloadManager>.Instance.getDownLoader(bookID);
		if ((downloader != null) && downloader.IsDownloading() && downloader.Type == DownloadType.Role)
		{           
	        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.DownloadInProgress);
	        return false;
		}

		UnityCallMobel.SetStatusBarHidden(true);
        PageMgr.Instance.FadeSwitch(null);
		bool isDefault = (clientInfo != null && clientInfo._imageType == GalleryImageInfo.ImageType.DEFAULT);
        Texture2D cardCopyTexture = isDefault ? null : UnityEngine.Object.Instantiate(cardTexture) as Texture2D;

		this.Hide();
        
        ArCameraPage arCameraPage = PageMgr.Instance.CreatePage<ArCameraPage>("ARShow", "ArCameraPage", PageShowType.Normal);
        RoleSD roleSD = HssdManager.Instance.getRoleSDByRoleId(roleID);

        arCameraPage.setData(roleSD, cardCopyTexture, isDefault);
        arCameraPage.Show();

		if(clientInfo != null)
		{
            arCameraPage.SwitchComponent(PageComponentType.ARCameraPage_Client);
            (arCameraPage.CurComponent as ArCameraPageCom_Client).Init(clientInfo);
		}
		else
		{
            arCameraPage.SwitchComponent(PageComponentType.ARCameraPage_Network);
            (arCameraPage.CurComponent as ArCameraPageCom_Network).Init(networkInfo);
        }

        //跳转场景之后埋点
        Singleton<DataCollectHandler>.Instance.Event("enter_arcamera");

        return true;
    }
}
