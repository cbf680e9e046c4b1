/*
 * Static helpers for Lua scripts that cover the AR scan flow: reading the scanned target, loading
 * its role model or scene from asset bundles, taking photo and UV captures, and fetching saved UV
 * textures. Most helpers read TrackableEventHandler.CurScanned and look up role data in
 * HssdManager by the page's role key. They then resolve bundle paths through BookDownloadManager
 * and load asynchronously via PTResourceManager. Only the two name getters and getCurARPageRoleAB
 * check for a missing scan; the other AR helpers need one. Load callbacks fire only on success, so
 * callers get no signal when loading fails.
 */
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.I18n;
using RalviTor.AssetBundles;
using RalviTor.Core;
using System;
using UnityEngine;

// lua中可能会引用的函数
namespace Mirenor.TalnoDex
{
    public static class LuaHelperFunc
    {
        // 获取当前扫描载体的名称
        public static string GetCurARScannedTargetName()
        {
            return TrackableEventHandler.CurScanned != null ? TrackableEventHandler.CurScanned.ARPageSD.ArTaget : null;
        }

        /// <summary>
        /// 加载当前AR模式下的角色模型
        /// </summary>
        public static void LoadCurARPageRole(Action<GameObject> onLoadFinish)
        {
            var bookData = TrackableEventHandler.CurScanned.BookSD;
            var arPageData = TrackableEventHandler.CurScanned.ARPageSD;
            var roleData = Singleton<HssdManager>.Instance.Data.Roles[arPageData.Role];

            // The bundle path combines the book's bundle name with the role's bundle. The loaded
            // prefab is instantiated, and the new instance, not the asset, is handed to the
            // callback.
            PTResourceManager.Instance.LoadAssetAsync(SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(bookData.BundleName, roleData.AssetBundle),
                roleData.Prefab, delegate (bool success, GameObject asset)
                {
                    if (success && asset != null)
                    {
                        GameObject role = (UnityEngine.Object.Instantiate(asset) as GameObject);
                        if (onLoadFinish != null)
                        {
                            onLoadFinish(role);
                        }
                    }
                });
        }

        /// <summary>
        /// 加载当前AR模式下的角色场景
        /// </summary>
        public static void LoadCurARPageRoleScene(Action<string> onLoadFinish)
        {
            var bookData = TrackableEventHandler.CurScanned.BookSD;
            var arPageData = TrackableEventHandler.CurScanned.ARPageSD;
            var roleData = Singleton<HssdManager>.Instance.Data.Roles[arPageData.Role];

            // The scene loads only when the role names both a scene bundle and a prefab; otherwise
            // nothing is loaded and onLoadFinish is never called.
            if (!string.IsNullOrEmpty(roleData.AbScene) && !string.IsNullOrEmpty(roleData.AbPrefab))
            {
                PTResourceManager.Instance.LoadLevelAsync(SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(bookData.BundleName, roleData.AbScene),
                    roleData.AbPrefab, true, delegate (bool success, string asset)
                    {
                        if (success && asset != null)
                        {
                            if (onLoadFinish != null)
                            {
                                onLoadFinish(asset);
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// 获得当前AR页面载体的角色介绍音效
        /// </summary>
        public static string getCurARPageRoleIntroSound()
        {
            var bookData = TrackableEventHandler.CurScanned.BookSD;
            var arPageData = TrackableEventHandler.CurScanned.ARPageSD;
            var roleData = Singleton<HssdManager>.Instance.Data.Roles[arPageData.Role];

            // An empty IntroSound is returned as null, so Lua sees a single value meaning no
            // sound.
            if (!string.IsNullOrEmpty(roleData.IntroSound))
            {
                return roleData.IntroSound;
            }
            return null;
        }

        /// <summary>
        /// 获得当前AR页面载体的角色资源(PackAT)名称
        /// </summary>
        public static string getCurARPageRoleAB()
        {
            if (TrackableEventHandler.CurScanned == null)
                return null;

            var bookData = TrackableEventHandler.CurScanned.BookSD;
            var arPageData = TrackableEventHandler.CurScanned.ARPageSD;
            var roleData = Singleton<HssdManager>.Instance.Data.Roles[arPageData.Role];

            if (!string.IsNullOrEmpty(roleData.AssetBundle))
            {
                return roleData.AssetBundle;
            }
            return null;
        }

        // 按角色id加载资源
        public static void LoadRoleByRoleId(int roleId, Action<GameObject> onLoadFinish)
        {
            string bundleName = null;
            // 先寻找自己绑定书中是否有该角色
            foreach (var roleid in Singleton<BookManager>.Instance.CurBookSd.Roles)
            {
                // The book lists role keys; each key is resolved to role data, and that data's
                // RoleId is compared with the requested id.
                if (Singleton<HssdManager>.Instance.Data.Roles[roleid].RoleId == roleId)
                {
                    bundleName = Singleton<BookManager>.Instance.CurBookSd.BundleName;
                    break;
                }
            }

            // When the current book lacks the role, the other books are searched in the
            // enumeration order of Books.Values, and the first book that lists it supplies the
            // bundle. If none does, bundleName stays null and is passed on as it is.
            if (string.IsNullOrEmpty(bundleName))
            {
                // 在所有绘本中搜索角色资源
                foreach (BookSD bookSd in Singleton<HssdManager>.Instance.Data.Books.Values)
                {
                    if (bookSd != Singleton<BookManager>.Instance.CurBookSd)
                    {
                        foreach (var roleid in bookSd.Roles)
                        {
                            if (Singleton<HssdManager>.Instance.Data.Roles[roleid].RoleId == roleId)
                            {
                                bundleName = bookSd.BundleName;
                                break;
                            }
                        }

                        // The inner break leaves only the role loop, so this check stops the book
                        // loop once a match is found.
                        if (!string.IsNullOrEmpty(bundleName))
                        {
                            break;
                        }
                    }
                }
            }

            // The role's bundle and prefab come from its RoleId lookup, whichever book matched.
            var roleSd = Singleton<HssdManager>.Instance.getRoleSDByRoleId(roleId);

            PTResourceManager.Instance.LoadAssetAsync(SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(bundleName, roleSd.AssetBundle),
                roleSd.Prefab, delegate (bool success, GameObject asset)
                {
                    if (success && asset != null)
                    {
                        GameObject role = (UnityEngine.Object.Instantiate(asset) as GameObject);
                        if (onLoadFinish != null)
                        {
                            onLoadFinish(role);
                        }
                    }
                });
        }

        /// <summary>
        /// 截图页面的点击捕获回调
        /// </summary>
        public static void ARPageClickCapture()
        {
            var arpage = PageMgr.Instance.GetPage<ARPage>();
            if (arpage == null)
            {
                Debug.Log(">>>>>> no ARPage currently!!!");
                return;
            }

            // The AR page is hidden while the photo capture shows, and its close callback shows it
            // again.
            arpage.Hide();
            CapturePage.ShowPhotoCapture(() =>
            {
                arpage.Show();
            });
        }

        /// <summary>
        /// AR页面点击获取UV纹理 需要载体JINV组件
        /// </summary>
        public static void ARPageClickGetUV()
        {
            var curArPage = PageMgr.Instance.GetPage<ARPage>();
            if (curArPage == null)
            {
                Debug.Log(">>>>>> no ARPage currently!!!");
                return;
            }

            // The "as" cast yields null when the current component is not the UV kind, which is
            // treated like a missing texture.
            var uvComponent = curArPage.CurComponent as ARPageCom_UV;
            if (uvComponent != null && uvComponent.uvTexture != null)
            {
                curArPage.Hide();
                CapturePage.ShowUVCapture(uvComponent.uvTexture, () =>
                {
                    curArPage.Show();
                });
                // Right after the capture page opens, the UV texture is saved to the gallery under
                // the scanned role's RoleId and the book id found for that role.
                var roleId = Singleton<HssdManager>.Instance.Data.Roles[TrackableEventHandler.CurScanned.ARPageSD.Role].RoleId;
                var bookId = Singleton<HssdManager>.Instance.getBookIdByRoleId(roleId);
                Singleton<GalleryManager>.Instance.SaveImageFile(uvComponent.uvTexture, bookId, roleId);
            }
            else
            {
                // Without a UV component or texture, only a localized toast is shown and nothing
                // is saved.
                FairyGUIUtils.ShowToast(I18nMgr.Localized("UV_DISABLE"));
            }
        }

        /// <summary>
        /// 显示捕获页面
        /// </summary>
        /// <param name="onClosePage"></param>
        public static void ShowCapture(Action onClosePage)
        {
            CapturePage.ShowPhotoCapture(onClosePage);
        }

        public static void GetUVByImageName(string imageName, Action<Texture2D> callback)
        {
            Singleton<GalleryManager>.Instance.GetUVTextureByName(imageName, callback);
        }

        public static void GetUVUsedForRole(int roleId, Action<Texture2D> callback)
        {
            // A static class cannot start coroutines, so the GalleryManager coroutine runs on the
            // CoroutineHelper component, scoped to the current book.
            SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(Singleton<GalleryManager>.Instance.AsyncGetUVUsedForRole(Singleton<BookManager>.Instance.CurBookID, roleId, callback));
        }

        public static void GetAllUVForRole(int roleid, Action<Texture2D> callback)
        {
            SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(Singleton<GalleryManager>.Instance.AsyncGetAllUVForRole(Singleton<BookManager>.Instance.CurBookID, roleid, callback));
        }

        public static int GetAllUVCountForRole(int roleid)
        {
            return Singleton<GalleryManager>.Instance.GetAllUVCountForRole(Singleton<BookManager>.Instance.CurBookID, roleid);
        }

        // 推荐最后返回到起始页面 避免切换场景
        public static void FromCreationSceneTo(string pageName, Action callback)
        {
            // Only "PhotoStudioPage" and "ARPage" are handled, and any other name does nothing.
            // callback is invoked only on the ARPage path.
            if (pageName.Equals("PhotoStudioPage"))
            {
                PhotoStudioPage.CloseCreationScene();
            }
            else if (pageName.Equals("ARPage"))
            {
                // The AR scene opens with the UV component. Once it is open the AR camera is
                // enabled; after the delayed call the screen is locked to landscape, the camera is
                // enabled again and callback runs.
                PageMgr.Instance.OpenARScene(() =>
                {
                    // 延时处理横屏到竖屏的过度刷新问题
                    SingletonComponent<VuforiaARHandler>.Instance.ARCamera.SetActive(true);
                    SingletonComponent<CoroutineHelper>.Instance.DelayInvoke(() =>
                    {
                        ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.Landscape_Lock);
                        SingletonComponent<VuforiaARHandler>.Instance.ARCamera.SetActive(true);
                        if (callback != null)
                            callback();
                    }, 1);
                }, false, PageComponentType.ARPage_UV);

                // A stored PhotoStudio_Notice of 0 means the notice has not been shown, and it is
                // set to 1 after showing, so the guide and tips appear once per stored preference.
                // This runs right after the AR scene is requested, not inside its completion
                // callback.
                if (Singleton<PlayerPrefsManager>.Instance.GetIntValue("PhotoStudio_Notice", 0) == 0)
                {
                    SingletonComponent<GuideManager>.Instance.DoGuide("creation_guide", "涂色提示");
                    FairyGUIUtils.ShowConfirmTipsPanel(I18nMgr.Localized("Title_PhotoStudio_Notice"), I18nMgr.Localized("Content_PhotoStudio_Notice"));
                    Singleton<PlayerPrefsManager>.Instance.SetIntKeyValue("PhotoStudio_Notice", 1);
                }
            }
        }



        public static string GetCurTrackedImageTargetName()
        {
            return TrackableEventHandler.CurScanned != null ? TrackableEventHandler.CurScanned.ObjectName : null;
        }

        public static void ShowToast(string content)
        {
            FairyGUIUtils.ShowToast(content);
        }

        public static void UnloadTextures(Texture[] texs)
        {
            for (int i = 0; i < texs.Length; ++i)
            {
                Texture tex = texs[i];
                // Each slot is cleared before its texture is destroyed, so the caller's array
                // holds no references to destroyed textures. The true flag lets DestroyImmediate
                // destroy asset textures as well.
                texs[i] = null;
                UnityEngine.Object.DestroyImmediate(tex, true);
            }

            // Unloading unused assets afterwards releases assets that are no longer referenced.
            Resources.UnloadUnusedAssets();
        }
    }
}
