/*
 * Page shown when QR code verification fails, with a cancel button and a button to buy the book.
 * Both buttons remove this page and then call CloseEventCallback if one is set. The buy button
 * reads the current book id from the QRCodeScanner page, finds the matching BookSD in HssdManager
 * data, and opens that book's link for the current I18n language, or logs a warning when the link
 * is empty.
 */
using System;
using FairyGUI;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.I18n;

namespace Mirenor.TalnoDex
{
    public class QRCodeVerifyFailed : BasePage
    {
        public Action CloseEventCallback;

        public override void Init()
        {
            base.Init();

            _rootCom.GetChild("cancel_btn").onClick.Add(() =>
            {
                PageMgr.Instance.RemovePage<QRCodeVerifyFailed>();
                if (CloseEventCallback != null)
                {
                    CloseEventCallback();
                }
            });

            _rootCom.GetChild("buy_link_btn").onClick.Add(() =>
            {
                // The book id comes from the scanner page, so this page depends on that page still
                // being registered.
                int bookId = PageMgr.Instance.GetPage<QRCodeScanner>().CurBookId;
                foreach (BookSD bookSd in Singleton<HssdManager>.Instance.Data.Books.Values)
                {
                    if (bookSd.BookId == bookId)
                    {
                        string[] payLinkUrls = bookSd.BookUrls;
                        // The language enum value is used as the index into BookUrls, so there
                        // must be one entry per language value.
                        string payLinkUrl = payLinkUrls[(int)I18nMgr.language];
                        if (!string.IsNullOrEmpty(payLinkUrl))
                        {
                            UnityCallMobel.HyperlinkWithUrl(payLinkUrl);
                        }
                        else
                        {
                            UnityEngine.Debug.LogWarning(">>>>> 没有配置书籍购买链接，见hssd book配置项：书籍购买链接");
                        }
                        // The search stops at the first matching book; if no book matches, no link
                        // opens, but the page still closes.
                        break;
                    }
                }
                PageMgr.Instance.RemovePage<QRCodeVerifyFailed>();
                if (CloseEventCallback != null)
                {
                    CloseEventCallback();
                }
            });
        }
    }
}
