/*
 * Page that scans a book's QR code through the Vuforia AR camera and then runs a two-step server
 * check. Init attaches a VuforiaQRCode component and listens for EVENT_QR_CODE_SCAN_RESULT. A scan
 * result first asks the server how many device bindings remain and shows a
 * QRCodeBindDeviceTipsPanel; if the user confirms, a verify request follows. CurBookId must be set
 * before a result arrives. BackBtnEvent undoes Init, removes the page and calls
 * ClosePanelCallback, and it is also the exit after the success and failure panels.
 */
using FairyGUI;
using FairyGUI.Utils;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Http;
using UnityEngine;


public class QRCodeScanner:BasePage
{
    private GImage       _scanBar;
    private GGraph       _topLinear;
    private GGraph       _bottomLinear;
    public System.Action ClosePanelCallback;

    /// <summary>
    /// Extra speed added to the scan bar's movement; it grows every frame and is reset at the top.
    /// </summary>
    private float        _accelerated = 0f;
    /// <summary>
    /// -1 means no book has been set; ScannerGotResult rejects results while it holds that value.
    /// </summary>
    public int           CurBookId    = -1;

    public override void Init()
    {
        base.Init();

        _rootCom.y = 0;
        _rootCom.GetChild("back_btn").onClick.Add(BackBtnEvent);
        _scanBar = _rootCom.GetChild("scan_bar").asImage;
        _topLinear = _rootCom.GetChild("top_linear").asGraph;
        _bottomLinear = _rootCom.GetChild("bottom_linear").asGraph;

        // The QR decoder is added as a component on the AR camera and is destroyed again in
        // BackBtnEvent.
        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.AddComponent<VuforiaQRCode>();

        Camera cam = SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera;
        GlobalEvent.Instance.AddListener((int)EGlobalEvent.EVENT_QR_CODE_SCAN_RESULT, ScannerGotResult, EPriority.Low);
    }

    public override void Update()
    {
        base.Update();

        // The bar moves 1, then 1.04, then 1.08 and so on each frame. When it reaches the bottom
        // line it jumps back to the top line and the speed starts over.
        _scanBar.y += 1 + _accelerated;
        _accelerated += 0.04f;
        if (_scanBar.y >= _bottomLinear.y)
        {
            _scanBar.y = _topLinear.y;
            _accelerated = 0f;
        }
    }

    private void BackBtnEvent()
    {
        GlobalEvent.Instance.Dispatch((int)GlobalEventID.AR_SCAN_MODEL,false);
        // The listener, the Vuforia state and the added component are all undone here, so nothing
        // from Init stays behind once the page is gone.
        GlobalEvent.Instance.RemoveListener((int)EGlobalEvent.EVENT_QR_CODE_SCAN_RESULT, ScannerGotResult);
        SingletonComponent<VuforiaARHandler>.Instance.ReStartVuforiaDiscern();
        PageMgr.Instance.RemovePage<QRCodeScanner>();
        GameObject.Destroy(SingletonComponent<VuforiaARHandler>.Instance.ARCamera.
            GetComponent<VuforiaQRCode>());
        if (null != ClosePanelCallback)
        {
            ClosePanelCallback();
        }
    }

    private void ScannerGotResult(object result)
    {
        Debug.Log("QRCodeScanner ScannerGotResult");
        if (CurBookId == -1)
        {
            Debug.LogError("plz set [bookid] value!");
            return;
        }

        // When offline, a toast is shown and scanning resumes, so the user can try again.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowToast(LocalLanguage.NET_WORK_ERROR);
            RestartScanner();
            return;
        }

        HttpRequest req = new HttpRequest(NetWorkAddress.Instance.QRCodeRemainBindNumUrl,
            new QRCodeBindDevicesNumParser(this, BindDevice), HttpPriority.Normal);
        // The event payload is cast to string, so the scan result event must carry the code as a
        // string.
        req.AddField("code", (string)result);
        req.AddUserInfoArguments();
        req.SendRequest();
    }

    private void RestartScanner()
    {
        SingletonComponent<VuforiaARHandler>.Instance.ReStartVuforiaDiscern();
        // Resuming goes through a global event as well as the Vuforia restart, so the scanner
        // accepts the next code.
        GlobalEvent.Instance.Dispatch((int)EGlobalEvent.EVENT_QR_CODE_RESUME_SCANNER, null);
    }

    private void BindDevice(HttpResponse response)
    {
        QRCodeBindDevicesNumParser parser = response as QRCodeBindDevicesNumParser;

        // A server error is shown as a toast and scanning resumes.
        if (!string.IsNullOrEmpty(parser.ErrorMsg))
        {
            Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowToast(parser.ErrorMsg);
            RestartScanner();
        }
        else
        {
            QRCodeBindDeviceTipsPanel panel = PageMgr.Instance.ShowPage<QRCodeBindDeviceTipsPanel>(
            "QRCode", resName:"QRCodeBindDeviceTipsPanel");

            panel.SetRemainBindDevice(parser.RemainDeviceNum);
            // The tips panel is removed first. Confirming sends the verify request with the code
            // the server returned, and declining leaves the scanner through BackBtnEvent.
            panel.SelectedEventCallback = (bool confirm) =>
            {
                PageMgr.Instance.RemovePage<QRCodeBindDeviceTipsPanel>();
                if (confirm)
                {
                    HttpRequest req = new HttpRequest(NetWorkAddress.Instance.QRCodeVerifyUrl,
                        new QRCodeVerifyParser(this, VerifyRsp), HttpPriority.Normal);
                    req.AddField("code", parser.QRCode);
                    req.AddUserInfoArguments();
                    req.SendRequest();
                }
                else
                {
                    PageMgr.Instance.RemovePage<QRCodeBindDeviceTipsPanel>();
                    BackBtnEvent();
                }
            };
        }
    }

    private void VerifyRsp(HttpResponse response)
    {
        QRCodeVerifyParser parser = response as QRCodeVerifyParser;

        if (string.IsNullOrEmpty(parser.ErrorMsg))
        {
            // A remaining count of zero or more counts as success: the book and code ids are
            // saved, and a message with the localized book name and the count is shown. A negative
            // count opens the failed page.
            if (parser.RemainDeviceNum >= 0)
            {
                QRCodeData.SaveBookQRCodeId(parser.BookId, parser.CodeId);
                string bookName = Mirenor.TalnoDex.I18n.I18nMgr.Localized(Singleton<HssdManager>.Instance
                    .getBookSDByBookId(parser.BookId).Name);
                string sourceToastMsg = string.Format(LocalLanguage.REMAIN_BIND_DEVICE_NUM_BRIEF, 
                    bookName, parser.RemainDeviceNum);
                Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.
                    QRCodeVerifySuccess, sourceToastMsg, BackBtnEvent);
            }
            else
            {
                QRCodeVerifyFailed verifiedFailedPanel = PageMgr.Instance.ShowPage<QRCodeVerifyFailed>(
                    "QRCode", resName:"QRCodeVerifyFailed");
                verifiedFailedPanel.CloseEventCallback = BackBtnEvent;
            }
        }
        else
        {
            // Only the SOURCE_NOT_ENOUGHT error opens the failed page; any other error message
            // leads to no panel here.
            if (parser.ErrorMsg == LocalLanguage.SOURCE_NOT_ENOUGHT)
            {
                QRCodeVerifyFailed verifiedFailedPanel = PageMgr.Instance.ShowPage<QRCodeVerifyFailed>(
                    "QRCode", resName:"QRCodeVerifyFailed");
                verifiedFailedPanel.CloseEventCallback = BackBtnEvent;
            }
        }
        // The tips panel is removed once the verify response has been handled.
        PageMgr.Instance.RemovePage<QRCodeBindDeviceTipsPanel>();
    }

    protected override void OnShow()
    {
        // While the page is shown, the back key does the same as the back button; OnHide removes
        // this.
        Utils.RegisterBackKeyListener(this, BackBtnEvent);
    }

    protected override void OnHide()
    {
        Utils.UnRegisterBackKeyListener(this);
    }
}
