/*
 * Builds the URLs the app calls on its logic server, on the store web pages and on the file upload
 * server. The logic-server base (_baseUrl) is chosen once in the singleton constructor from
 * Envionment, while the store base (MartketBaseURL) reads Envionment on every access. A non-null
 * GlobalData.ServerAddress overrides both. Endpoint getters append a fixed path to one of these
 * bases, and the store page URLs add the signed-in user's uid and token plus the app id as query
 * parameters.
 */
#region

using UnityEngine;
using RalviTor.Core;
using Mirenor.TalnoDex;
using Mirenor.Passport;

#endregion

/// <summary>
///     网络地址
/// </summary>
public class NetWorkAddress : Singleton<NetWorkAddress>
{

    #region URL 市场
    private const string MarketBaseUrl_DEV = "http://store-dev.example";
    private const string MarketBaseUrl_TEST = "http://store-dev.example";
    private const string MarketBaseUrl_Product = "https://store.example";
    #endregion

    #region URL 商城

    private const string purchaseDevBaseUrl = "http://dev-api.example";
    private const string purchaseTestBaseUrl = "http://test-api.example";
    private const string purchaseProductBaseUrl = "https://api.example";

    private const string bindQRCodeAddress = "/ttymd/ttymdV2/code";
    private const string goodsListUri = "/bookstore/bookstore/goodsList";
    private const string goodsInfoUri = "/bookstore/bookstore/goods";

    private const string createOrderUri = "/bookstore/bookstore/createOrder";
    private const string createOrdersUri = "/bookstore/bookstore/multiCreateOrder";

    private const string cancelOrderUri = "/bookstore/bookstore/cancelOrder";

    private const string receiptDataVerifyUri = "/bookstore/bookstore/payRecheck";
    /// <summary>
    /// Public, unlike the other path constants, and used by GetResourcesLinksUri.
    /// </summary>
    public const string ReGetResourceLinksUri = "/bookstore/bookstore/getResourceLinks";

    private const string loginNotifyLogicServerUri = "/bookstore/bookstore/login";

    private const string AppId = "YOUR_APP_ID";


    /// <summary>
    /// Evaluated once when the type initializes, with a trailing slash added, so GetUploadFileURL
    /// yields ServerAddress + "/upload" when a server address is set.
    /// </summary>
    private static readonly string dataSeverBaseUrl = GlobalData.ServerAddress != null ? GlobalData.ServerAddress + "/" : "https://upload.example/";

    private string _baseUrl = string.Empty;

    #endregion
    /// <summary>
    /// Only the constructor reads it for _baseUrl, so it must be set before the singleton is
    /// constructed. MartketBaseURL reads it on each access.
    /// </summary>
    public static ServerEnvionment Envionment = ServerEnvionment.PRODUCT;

    /// <summary>
    /// Runs once per singleton instance and fixes _baseUrl for that instance's lifetime.
    /// </summary>
    public NetWorkAddress()
    {
  
		Debug.Log("-------------NetWorkAddress--------------");
        // Dev, Test and PRODUCT pick the matching purchase base. Any other value leaves _baseUrl
        // empty unless ServerAddress is set.
        if (Envionment == ServerEnvionment.Dev)
        {
            _baseUrl = purchaseDevBaseUrl;
            
        }
        else if (Envionment == ServerEnvionment.Test)
        {
            _baseUrl = purchaseTestBaseUrl;
        }
        else if (Envionment == ServerEnvionment.PRODUCT)
        {
            _baseUrl = purchaseProductBaseUrl;
        }
        else
        {
            Debug.Log("ServerEnvionment error! default Dev"  );
        }
        // A configured server address wins over the environment choice.
        if (GlobalData.ServerAddress != null)
            _baseUrl = GlobalData.ServerAddress;
    }

    #region 市场 URL
    /// <summary>
    /// 获取基础地址
    /// </summary>
    public string MartketBaseURL
    {
        get
        {
            // Falls through to null for an unknown environment. string.Format renders that as
            // empty, so the page URLs then start with their path.
            if (GlobalData.ServerAddress != null)
                return GlobalData.ServerAddress;
            if (Envionment == ServerEnvionment.Dev)
                return MarketBaseUrl_DEV;
            else if (Envionment == ServerEnvionment.Test)
                return  MarketBaseUrl_TEST;
            else if (Envionment == ServerEnvionment.PRODUCT)
                return MarketBaseUrl_Product;
            else return null;
        }
    }
    /// <summary>
    /// 商城订单页面URL
    /// </summary>
    public string MarketOrderURL
    {
        get
        {
            // Example: with base B, uid 42 and token T this gives B/orders?uid=42&token=T&appid=
            // followed by AppId. It reads PassportDataMgr on each access, so it reflects the
            // current login.
            return string.Format("{0}/orders?uid={1}&token={2}&appid={3}", MartketBaseURL, PassportDataMgr.Instance.Data.UId, PassportDataMgr.Instance.Data.Token, AppId);
        }
    }
    /// <summary>
    /// 售后服务页面URL  /service/list
    /// </summary>
    public string MarketAfterSaleURL
    {
        get
        {
            return string.Format("{0}/service/list?uid={1}&token={2}&appid={3}", MartketBaseURL, PassportDataMgr.Instance.Data.UId, PassportDataMgr.Instance.Data.Token, AppId);
        }
    }

    /// <summary>
    /// 地址管理页面URL
    /// </summary>
    public string MarketAddressURL
    {
        get
        {
            return string.Format("{0}/address_v1/choose?from=person&uid={1}&token={2}&appid={3}", MartketBaseURL, PassportDataMgr.Instance.Data.UId, PassportDataMgr.Instance.Data.Token, AppId);
        }
    }


    /// <summary>
    /// 商城URL
    /// </summary>
    public string MarketURL
    {
        get
        {
            return string.Format("{0}/home?uid={1}&token={2}&appid={3}", MartketBaseURL, PassportDataMgr.Instance.Data.UId, PassportDataMgr.Instance.Data.Token, AppId);
        }
    }
    #endregion

    #region 商城 URI

    public string GetLoginNotifyLogicServerUri()
    {
        // Paths here are joined to _baseUrl with no separator, so each path starts with a slash.
        return _baseUrl + loginNotifyLogicServerUri;
    }
    
    public string GetBindQRCodeUri()
    {
        return _baseUrl + bindQRCodeAddress;
    }

    //商品列表
    public string GetGoodsListUri()
    {
        return _baseUrl + goodsListUri;
    }

    //商品详情
    public string GetGoodsInfoUri()
    {
        return _baseUrl + goodsInfoUri;
    }

    //创建订单
    public string GetCreateOrderUri()
    {
        return _baseUrl + createOrderUri;
    }

    //创建多个订单
    public string GetCreateOrdersUri()
    {
        return _baseUrl + createOrdersUri;
    }

    //取消订单
    public string GetCancelOrderUri()
    {
        return _baseUrl + cancelOrderUri;
    }

    //收据验证
    public string GetReceiptDataVerifyUri()
    {
        return _baseUrl + receiptDataVerifyUri;
    }

    //重新获取获取商品资源
    public string GetResourcesLinksUri()
    {
        return _baseUrl + ReGetResourceLinksUri;
    }

    //作品
    public string GetGalleryOperationURL()
    {
        return _baseUrl + "/bookstore/bookstore/galleryOperation";
    }

    public string GetGalleryListURL()
    {
        return _baseUrl + "/bookstore/bookstore/galleryList";
    }

    //任务相关
    public string GetNotificationURL()
    {
        return _baseUrl + "/bookstore/bookstore/notificationList";
    }

    public string GetTaskListURL()
    {
        return _baseUrl + "/bookstore/bookstore/taskList";
    }

    /// <summary>
    /// Exposed as a property rather than a method, but built the same way from _baseUrl on each
    /// read.
    /// </summary>
    public string DoneTaskListURL
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/doneTask";
        }
    }

    public string ScoreQueryURL
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/scoreQuery";
        }
    }


    //动态卡片
    public string CardInfoURL
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/getGallery";
        }
    }

    //获取书本资源

    public string BookAssetUrl
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/versionConfig";
        }
    }

    //应用介绍
    public string IntroduceUrl
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/bannerList";
        }
    }


    /// <summary>
    /// The token endpoint is on _baseUrl, while the upload and file-info endpoints below use the
    /// separate dataSeverBaseUrl.
    /// </summary>
    public string GetUploadFileTokenURL()
    {
        return _baseUrl + "/common/upload/token";
    }
    public string GetUploadFileURL()
    {
        return dataSeverBaseUrl+"upload";
    }
    public string GetFileInfoURL()
    {
        return dataSeverBaseUrl+"fileinfo";
    }



    //获取书列表
    public string BookListUrl
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/bookList"; 
        }
    }


    public string QRCodeVerifyUrl
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/deviceActivation";
        }
    }

    public string QRCodeRemainBindNumUrl
    {
        get
        {
            return _baseUrl + "/bookstore/bookstore/codeInfo";
        }
    }






    //------------ 市场URL



    //活动
    public string StoreActivityIdsUrl
    {
        get
        {
            // Store activity endpoints are built on MartketBaseURL, not _baseUrl, so they follow
            // the market environment and override.
            return MartketBaseURL + "/card/activity/getNewArActivity";
        }
    }

    //活动
    public string StoreActivityUrl
    {
        get
        {
            return MartketBaseURL + "/Common/GameCard/getActivity";
        }
    }

    //领取活动
    public string StoreReceiveCardActivityUrl
    {
        get
        {
            return MartketBaseURL + "/card/activity/receiveCardActivity";
        }
    }

    #endregion

}
