/*
 * Data holders for payment and store content: channel-specific pay results built from server JSON,
 * an in-progress order record, and product, music and order descriptions. ProductsInfoParser turns
 * a response whose "data" array lists goods into a ProductsInfo, with products ordered by goods id
 * and ranked from 1. The ToJson helpers serialize the property-based classes with LitJson's
 * JsonMapper. PurchaseMusicStorageInfo, which has public fields, goes through Unity's JsonUtility
 * instead.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System;
using System.Globalization;
using Mirenor.TalnoDex.I18n;

namespace Mirenor.TalnoDex.IAP
{
    /// <summary>
    /// 支付宝支付数据
    /// </summary>
    public class AlipayInfo
    {
        public AlipayInfo(string orderInfo)
        {
            AlipayOrderInfo = orderInfo;
        }

        public string AlipayOrderInfo { get; private set; }
    }

    /// <summary>
    /// 支付结果
    /// </summary>
    public class PayResult
    {
        public PayChannel Channel;                                  //通过哪个支付通道来支付

        public List<MusicDownloadInfo> MusicsDownloadInfo;          // 已购买的一般故事数据下载信息

        /// <summary>
        /// The base constructor stores only the channel and ignores jsonData; each subclass reads
        /// its own keys, and MusicsDownloadInfo is not filled here.
        /// </summary>
        public PayResult(JsonData jsonData, PayChannel channel)
        {
            Channel = channel;
        }
    }

    /// <summary>
    /// AppStore 回调结果
    /// </summary>
    public class ReceiptVerifyResult : PayResult
    {
        public string ProductId;

        public ReceiptVerifyResult(JsonData jsonData)
            : base(jsonData, PayChannel.Appstore)
        {
            // ProductId comes from apple_product_id in the response, and the explicit cast
            // requires a string value there.
            ProductId = (string)jsonData["apple_product_id"];
        }
    }

    /// <summary>
    /// 微信支付结果
    /// </summary>
    public class WechatPayRecheck : PayResult
    {
        public string Billno;
        public int GoodsId;

        public WechatPayRecheck(JsonData jsonData)
            : base(jsonData, PayChannel.Wechat)
        {
            Billno = (string)jsonData["billno"];
            // The server sends good_id as a string here, so it is cast to string and parsed; a
            // non-numeric value makes int.Parse throw FormatException.
            GoodsId = int.Parse((string)jsonData["good_id"]);
        }

    }

    /// <summary>
    /// 正在购买中的商品
    /// </summary>
    public class PayingOrderInfo
    {
        public bool Restore;
        public int GoodsId;
        public string OrderId;
        public string ProductIdentifier;
        public string TransactionId;

        /// <summary>
        /// This constructor leaves TransactionId null, so it has to be set separately.
        /// </summary>
        public PayingOrderInfo(bool restore, int goodsId, string orderId, string productIdentifier)
        {
            Restore = restore;
            OrderId = orderId;
            GoodsId = goodsId;
            ProductIdentifier = productIdentifier;
        }
    }


    /// <summary>
    /// JsonUtility serializes only fields, not properties, so ToJson on these property classes
    /// goes through JsonMapper, which writes their properties.
    /// </summary>
    [Serializable]
    public class MusicInfo
    {
        public int GoodsId { get; set; }
        public int MusicID { get; set; }
        public string Title { get; set; }

        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }
    }


    [Serializable]
    public class OrderInfo
    {
        public int UID { get; set; }
        public int GoodsId { get; set; }
        public string CreatedAt { get; set; }
        public string UpdatedAt { get; set; }

        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }
    }


    [Serializable]
    public class ProductInfo
    {
        public int GoodsId { get; set; }
        public double Price { get; set; }
        public string Title { get; set; }
        public MusicInfo[] Musics { get; set; }
        public OrderInfo Order { get; set; }
        public bool Bought { get; set; }
        public int BuyCount { get; set; }
        public int Rank { get; set; }
        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }
    }

    [Serializable]
    public class ProductsInfo
    {
        public ProductInfo[] Products;

        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }
    }

    public class ProductsInfoParser
    {
        public static ProductsInfo Parse(JsonData jsonData)
        {
            ProductsInfo info = new ProductsInfo();
            int count = jsonData["data"].Count;
            List<ProductInfo> tmpGoodsInUiSort = new List<ProductInfo>();
            List<ProductInfo> tmpGoodsSort = new List<ProductInfo>();
            for (int i = 0; i < count; ++i)
            {
                ProductInfo pi = ParseProduct(jsonData["data"][i]);
                tmpGoodsSort.Add(pi);
            }
            info.Products = new ProductInfo[count];
            // Products are ordered by ascending GoodsId, and Rank is the 1-based position in that
            // order. For example, goods ids 30, 10, 20 come out as 10, 20, 30 with ranks 1, 2, 3.
            tmpGoodsSort.Sort((ProductInfo a, ProductInfo b) => { return a.GoodsId - b.GoodsId; });
            int j = 0;
            int k = 0;
            // j and k advance together, so every parsed product fills the array slot of its sorted
            // position.
            for (; j < tmpGoodsSort.Count; ++j)
            {
                info.Products[k] = tmpGoodsSort[j];
                info.Products[k].Rank = k + 1;
                ++k;
            }
            return info;
        }

        static ProductInfo ParseProduct(JsonData jsonData)
        {
            ProductInfo pi = new ProductInfo();
            pi.GoodsId = (int)jsonData["good_id"];
            // The price arrives as a JSON string rather than a number, so it is read as text and
            // parsed below.
            string priceStr = (string)jsonData["price"];
            pi.BuyCount = (int)jsonData["buy_count"];
            // double.Parse uses the invariant culture, so a decimal point parses under any
            // device locale.
            pi.Price = double.Parse(priceStr, CultureInfo.InvariantCulture);
            pi.Title = (string)jsonData["title"];
            int musicCount = jsonData["music_v2s"].Count;

            // If music_v2s is empty, Musics stays null rather than becoming an empty array.
            if (musicCount > 0)
            {
                pi.Musics = new MusicInfo[musicCount];
                for (int i = 0; i < musicCount; ++i)
                {
                    int goodsId = (int)jsonData["music_v2s"][i]["good_id"];
                    int musicId = (int)jsonData["music_v2s"][i]["music_id"];
                    string title = (string)jsonData["music_v2s"][i]["music_title"];
                    pi.Musics[i] = new MusicInfo() { GoodsId = goodsId, MusicID = musicId, Title = title };
                }
            }

            // Only the first entry of user_goods_v2 is read, and any entry at all marks the
            // product as bought. The order's CreatedAt and UpdatedAt stay null.
            if (jsonData["user_goods_v2"].Count > 0)
            {
                int goodsId = (int)jsonData["user_goods_v2"][0]["goods_id"];
                int uid = (int)jsonData["user_goods_v2"][0]["uid"];
                pi.Order = new OrderInfo() { UID = uid, GoodsId = goodsId };
                pi.Bought = true;
            }
            else
            {
                pi.Order = null;
                pi.Bought = false;
            }
            return pi;
        }
    }

    public class MusicDownloadInfo
    {
        public string BaseLink;
        public string Source;

        public MusicDownloadInfo(string baseLink, string source)
        {
            BaseLink = baseLink;
            Source = source;
        }
    }

    #region 音乐故事数据的存储

    /// <summary>
    /// 存储下载音乐故事的所需信息
    /// </summary>
    [Serializable]
    public class PurchaseMusicStorageInfo
    {
        //存储获取苹果支付商品信息时的唯一标识
        public int GoodsId;
        //存储获得验证日志时的标识
        public string Identifie;
        //文件名
        public string Filename;

        /// <summary>
        /// Each constructor sets only one of the identifiers, and the other keeps its default of 0
        /// or null. Neither constructor sets Filename.
        /// </summary>
        public PurchaseMusicStorageInfo(string identifie)
        {
            Identifie = identifie;
        }

        public PurchaseMusicStorageInfo(int goodsId)
        {
            GoodsId = goodsId;
        }

        /// <summary>
        /// 转换成json 进行存储
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            // JsonUtility works here because these members are public fields on a Serializable
            // class.
            return JsonUtility.ToJson(this);
        }
    }
    #endregion
}
