/**
 * IAP交互接口集合
 */
public class IAPNetWorkUri
{

	/** 服务器开发环境根url */
	private const string purchaseDevBaseUri = "http://dev-api.toystore.example";
	/** 服务器测试环境根url */
	private const string purchaseTestBaseUri = "http://test-api.toystore.example";
	/** 服务器正式环境根url */
	private const string purchaseProductBaseUri = "https://api.toystore.example";
    
	// 消费
	/** 绑定验证 */
	private const string bindQRCodeAddress = "/ttymd/ttymdV2/code";
	/** 获取商品列表 */
	private const string goodsListUri = "/bookstore/bookstore/goodsList";
	/** 获取商品chirld商品详情 */
	private const string goodsInfoUri = "/bookstore/bookstore/goods";
	/** 创建订单 */
	private const string createOrderUri = "/bookstore/bookstore/createOrder";
	/** 批量创建订单 */
	private const string createOrdersUri = "/bookstore/bookstore/multiCreateOrder";
	/** 取消订单 */
	private const string cancelOrderUri = "/bookstore/bookstore/cancelOrder";
	/** 获取苹果验单 */
	private const string receiptDataVerifyUri = "/bookstore/bookstore/payRecheck";
	/** 获取领取链接 */
	public const string ReGetResourceLinksUri = "/bookstore/bookstore/getResourceLinks";
	/** 登录请求通知逻辑服 */
	private const string loginNotifyLogicServerUri = "/bookstore/bookstore/login";

	/** 接口 - 登录 */
	public static string GetLoginNotifyLogicServerUri()
	{
		// Each Get...Uri method builds its URL the same way, appending a fixed path to the root
		// from GetPurchaseBaseUri; when that root is null, C# string concatenation treats it as
		// empty, so the result is the bare path alone.
		return GetPurchaseBaseUri() + loginNotifyLogicServerUri;
	}

	/** 根据环境获取购买服务器根url */
	public static string GetPurchaseBaseUri()
	{
		// A non-null GlobalData.ServerAddress overrides the environment switch entirely, so the
		// Envionment field has no effect while an address is set.
		if (GlobalData.ServerAddress != null)
		    return GlobalData.ServerAddress;
		// Otherwise the static Envionment field selects one of the three constant roots; the
		// choice is re-evaluated on every call, nothing is cached.
		if(Envionment == ServerEnvionment.DEV) {
			return purchaseDevBaseUri;
		} else if(Envionment == ServerEnvionment.Test) {
			return purchaseTestBaseUri;
		} else if(Envionment == ServerEnvionment.PRODUCT) {
			return purchaseProductBaseUri;
		} else {
			// Reached only for an enum value outside DEV, Test and PRODUCT; it logs and returns
			// null instead of throwing.
			UnityEngine.Debug.Log("ServerEnvionment error!");
			return null;
		}
	}

	/** 绑定验证接口 */
	public static string GetBindQRCodeUri()
	{
		return GetPurchaseBaseUri() + bindQRCodeAddress;
	}

	/** 商品列表接口 */
	public static string GetGoodsListUri()
	{
		return GetPurchaseBaseUri() + goodsListUri;
	}

	/** 商品child商品详情接口 */
	public static string GetGoodsInfoUri()
	{
		return GetPurchaseBaseUri() + goodsInfoUri;
	}

	/** 创建订单接口 */
	public static string GetCreateOrderUri()
	{
		return GetPurchaseBaseUri() + createOrderUri;
	}

	/** 批量创建订单接口 */
	public static string GetCreateOrdersUri()
	{
		return GetPurchaseBaseUri() + createOrdersUri;
	}

	/** 取消订单接口 */
	public static string GetCancelOrderUri()
	{
		return GetPurchaseBaseUri() + cancelOrderUri;
	}

	/** 苹果验单接口 */
	public static string GetReceiptDataVerifyUri()
	{
		return GetPurchaseBaseUri() + receiptDataVerifyUri;
	}

	/** 获取领取链接接口 */
	public static string GetResourcesLinksUri()
	{
		// ReGetResourceLinksUri is the only public path constant, so it can also be read directly
		// without the root.
		return GetPurchaseBaseUri() + ReGetResourceLinksUri;
	}

	/// <summary>
	/// Defaults to PRODUCT; assigning it changes the root for every later Get...Uri call, as long
	/// as GlobalData.ServerAddress stays null.
	/// </summary>
	public static ServerEnvionment Envionment = ServerEnvionment.PRODUCT;
}
