/*
 * Shows a captured UV texture in the capture page and saves it to the personal gallery under the
 * book and role of the AR page currently being scanned. SetUVTexture must run before OnSave,
 * because it records the bookId and roleId that the save uses. The guide step for the OK button
 * starts on create and is reset on destroy. After saving, book 4 outside the creation scene offers
 * a jump to the gallery, and every path closes the capture page.
 */
using UnityEngine;
using FairyGUI;
using System.Collections.Generic;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.FairyGUIEx;

namespace Mirenor.TalnoDex
{
    public class CapturePageCom_UV : PageComponent
    {
        CapturePage _capturePage;

        protected override KeyValuePair<string, string> PackageInfo
        {
            get { return new KeyValuePair<string, string>("ARShow", "capture_uv"); }
        }

        /// <summary>
        /// Set by SetUVTexture from the scanned role; it is zero until then.
        /// </summary>
        private int bookId;

        private int roleId;

        protected override void OnCreate()
        {
            _capturePage = Page as CapturePage;

            _rootCom.GetChild("button_confirm").onClick.Add(OnSave);
            _rootCom.GetChild("button_close").onClick.Add(_capturePage.Close);
            SingletonComponent<GuideManager>.Instance.DoGuide("photostudio_ar", "点击OK按钮", _rootCom.GetChild("button_confirm").asButton);
        }

        protected override void OnDestroy()
        {
            SingletonComponent<GuideManager>.Instance.ResetCurStep("photostudio_ar", "点击OK按钮");
        }

        public void SetUVTexture(Texture2D texture)
        {
            // Copies the texture by encoding it to JPG and decoding it into a new one, so the page
            // shows a separate texture rather than the one passed in.
            Texture2D photo_texture = new Texture2D(texture.width, texture.height);
            photo_texture.LoadImage(texture.EncodeToJPG());
            _capturePage.ShowPhoto(photo_texture);
            // The role is looked up through the currently scanned AR page, and the book id is then
            // derived from that role.
            RoleSD roleSD = Singleton<HssdManager>.Instance.Data.Roles[TrackableEventHandler.CurScanned.ARPageSD.Role];
            roleId = roleSD.RoleId;
            bookId = Singleton<HssdManager>.Instance.getBookIdByRoleId(roleId);
        }

        private void OnSave()
        {
            SingletonComponent<GuideManager>.Instance.DoGuide("photostudio_ar", "结束保存UV引导");
            Singleton<GalleryManager>.Instance.SaveImageFile(_capturePage.ScreenShot, bookId, roleId);
            // Only book 4 offers the gallery jump, and only when the creation scene flag is off.
            if (bookId == 4 && !PhotoStudioPage.isShowCreationScene)
            {
                FairyGUIUtils.ShowTipsPanel("保存成功", "恭喜你，作品已保存到个人画廊!", "前往画廊", "关闭", () =>
                {
                    // Each step returns early if its page is missing, so the steps after it never
                    // run.
                    ARPage arpage = PageMgr.Instance.GetPage<ARPage>();
                    if (arpage == null) return;
                    arpage.Back();

                    PhotoStudioPage psPage = PageMgr.Instance.GetPage<PhotoStudioPage>();
                    if (psPage == null)
                    {
                        return;
                    }
                    psPage.Hide();
                    Singleton<GalleryManager>.Instance.CurRoleID = roleId;
                    // The gallery opens on this role with a page size of 4 images.
                    Singleton<GalleryManager>.Instance.PageMaxImageNum = 4;
                    PageMgr.Instance.ShowPage<GalleryPage>("Gallery", "CardsPanel_ARPS", PageShowType.Normal);
                    Singleton<PhotoStudioUVNotice>.Instance.OnDeleteNewUV(roleId);

                }, () =>
                {
                });
            }
            // Runs right after the tip is raised, without waiting for the user's choice.
            _capturePage.Close();
        }
    }


}
