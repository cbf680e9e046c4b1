using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Linq;
using RalviTor.AssetBundles;
using Mirenor.TalnoDex.Http;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Singleton. The constructor creates the storage folders and starts the metadata load, so the
    /// first Instance access triggers disk I/O.
    /// </summary>
    public class GalleryManager : Singleton<GalleryManager>
    {
        /// <summary>
        /// Role whose images GetImageInfos lists and whose id is sent with the network gallery
        /// query. Callers set it before paging.
        /// </summary>
        public int CurRoleID { get; set; }
        public int CurBookID
        {
            get
            {
                return Singleton<BookManager>.Instance.CurBookID;
            }
        }

        /// <summary>
        /// Set to true only inside the load callback, on success or failure. The coroutines below
        /// poll it before touching _imageInfoList.
        /// </summary>
        public bool IsLoadFinish { get; set; }
        /// <summary>
        /// Page size. It is used both for local paging and as the item count requested per network
        /// page.
        /// </summary>
        public int PageMaxImageNum = 6;

        //Client Image Infos
        private ClientGalleryImageInfos _clientGalleryImageInfos;
        /// <summary>
        /// Working copy of the metadata. It is only assigned in the load callback, so methods that
        /// use it without a null check expect the load to have finished.
        /// </summary>
        private List<GalleryImageInfo> _imageInfoList;

        /// <summary>
        /// Recomputed by every GetImageInfos call from the current role and book filter, including
        /// the fixed entries that lead page 0.
        /// </summary>
        public int ClientMaxPageNum
        {
            get;
            set;
        }

        /// <summary>
        /// Updated by each successful GetNetworkImageInfos response from the server's total_count.
        /// </summary>
        public int NetworkMaxPageNum
        {
            get;
            set;
        }

        /// <summary>
        /// The folders must exist before any image or metadata file is written or loaded.
        /// </summary>
        public GalleryManager()
        {
            if (!Directory.Exists(ResPathsDefine.PersonalGalleryImageFilePath))
            {
                Directory.CreateDirectory(ResPathsDefine.PersonalGalleryImageFilePath);
            }
            if (!Directory.Exists(ResPathsDefine.PersonalGalleryImageInfoPath))
            {
                Directory.CreateDirectory(ResPathsDefine.PersonalGalleryImageInfoPath);
            }
            LoadImageInfos();
        }

        /// <summary>
        /// Picks the asset bundle that holds the default UV textures. A negative id falls back to
        /// the current book.
        /// </summary>
        public string DefaultUVBundleName(int bookId = -1)
        {
            if (bookId < 0)
                bookId = CurBookID;

            // Books below 4 share the base bundle. For example, book 7 resolves to
            // "MODELDEFAULTUV_" followed by that book's BundleName.
            if (bookId < 4)
                return "MODELDEFAULTUV";

            return string.Format("{0}_{1}",
                "MODELDEFAULTUV",
                Singleton<HssdManager>.Instance.getBookSDByBookId(bookId).BundleName);
        }

        private string imageInfoPath { get { return ResPathsDefine.PersonalGalleryImageInfoPath + "galleryImageInfos.json"; } }

        /// <summary>
        /// Returns at once if already loaded, so repeated calls do not reload or replace the list.
        /// </summary>
        public void LoadImageInfos()
        {
            if (IsLoadFinish)
                return;
            SingletonComponent<NetWorkOperation>.Instance.LoadFile(imageInfoPath,
                (result, infos) =>
                {
                // On a non-error result, the text is parsed with Unity's JsonUtility. A null parse
                // only logs, and a parsed object with no list leaves _imageInfoList untouched.
                if(result != NetWorkOperation.eOperation.ERROR ){
                    Debug.Log("infos = "+infos);
                    _clientGalleryImageInfos = JsonUtility.FromJson<ClientGalleryImageInfos>(infos);
                    if(_clientGalleryImageInfos == null)
                    {
                        Debug.LogError("----ReadImageInfos------error----");
                    } 
                    else if(_clientGalleryImageInfos.list != null)
                    {
                        _imageInfoList = _clientGalleryImageInfos.list.ToList();
                        Debug.Log("_imageInfoList.count = "+_imageInfoList.Count);
                    }       

                }
                
                // Any failure path ends with an empty list rather than null, so later Add calls
                // work after a failed or first-time load.
                if(_imageInfoList == null)
                {
                    _imageInfoList = new List<GalleryImageInfo>();
                }
                // Marked finished even after an error, so the waiting coroutines always continue.
                IsLoadFinish = true;
                });
            
        }

        /// <summary>
        /// Rewrites the whole metadata file from the list each time; there is no incremental save.
        /// The wrapper is created lazily when the load produced none.
        /// </summary>
        public void SaveImageInfos()
        {
            if (_clientGalleryImageInfos == null)
                _clientGalleryImageInfos = new ClientGalleryImageInfos();
            // Snapshots the list into the wrapper's array, which is the field that gets
            // serialized.
            _clientGalleryImageInfos.list = _imageInfoList.ToArray();
            string jsonTemp = JsonUtility.ToJson(_clientGalleryImageInfos);
            Singleton<FileManager>.Instance.SaveFileToClient(imageInfoPath, jsonTemp);
        }

        /// <summary>
        /// Adds a newly captured texture as a NORMAL, not-uploaded gallery entry for the given book
        /// and role.
        /// </summary>
        public void SaveImageFile(Texture2D texture, int bookId, int roleId)
        {
            Debug.Log("添加到相册 --- bookid = " + bookId + "//////role id = " + roleId);
            // Stored as JPG. The SHA1 of these exact bytes is kept in the entry and later sent
            // with the upload.
            byte[] bytes = texture.EncodeToJPG();
            string sha1 = Singleton<FileManager>.Instance.SHA1FileData(bytes);
            GalleryImageInfo imageInfo = new GalleryImageInfo(roleId, bookId, I18n.I18nMgr.Localized(Singleton<HssdManager>.Instance.getBookSDByBookId(bookId).Name), false, 0, false);
            imageInfo.fileSha1 = sha1;
            _imageInfoList.Add(imageInfo);
            // The metadata is saved before the image file is written. The file path uses the
            // imageName assigned by the entry's constructor.
            SaveImageInfos();
            string imgFile = ResPathsDefine.PersonalGalleryImageFilePath + imageInfo.imageName;
            Singleton<FileManager>.Instance.SaveImageToClient(imgFile, bytes);
            // Broadcasts event 5004 with the role id once the image is stored.
            GlobalEvent.Instance.Dispatch(5004, roleId);
        }

        /// <summary>
        /// Returns one page of the current role's images for the current book. pageIndex is written
        /// back after clamping to [0, ClientMaxPageNum-1].
        /// </summary>
        public List<GalleryImageInfo> GetImageInfos(ref int pageIndex, GalleryImageSort sortType)
        {
            // Splits matching entries into the single CARD_USED entry, if any, and the rest.
            pageIndex = Mathf.Max(0, pageIndex);
            GalleryImageInfo defaultInfo = null;
            List<GalleryImageInfo> dataList = new List<GalleryImageInfo>();
            foreach (var item in _imageInfoList)
            {
                // If several entries were CARD_USED, the last one in list order wins.
                if (item.roleID == CurRoleID && item.bookID == CurBookID)
                {
                    if (item._imageType == GalleryImageInfo.ImageType.CARD_USED)
                        defaultInfo = item;
                    else
                        dataList.Add(item);
                }
            }
            // Book 4 has no AR entry tile. Other books reserve one slot for it, plus one for the
            // default texture, plus one for a used card if present.
            bool needArEntrance = CurBookID != 4;
            int occupyNum = needArEntrance ? 2 : 1;
            // Side effect: the default-card prefs flag is resynced from whether a CARD_USED entry
            // exists for this role and book.
            if (defaultInfo != null)
            {
                occupyNum += 1;
                Singleton<PlayerPrefsManager>.Instance.SetUsedDefaultCard(CurBookID, CurRoleID, false);
            }
            else
            {
                Singleton<PlayerPrefsManager>.Instance.SetUsedDefaultCard(CurBookID, CurRoleID, true);
            }


            // Example: 10 normal images, AR shown and a used card present gives occupyNum 3, so
            // ceil(13/6) = 3 pages.
            ClientMaxPageNum = Mathf.CeilToInt((float)(dataList.Count + occupyNum) / (float)PageMaxImageNum);
            // The total is at least occupyNum (1 or more), so ClientMaxPageNum is never 0 and the
            // clamp never goes negative.
            pageIndex = Mathf.Min(pageIndex, ClientMaxPageNum - 1);

            SortImages(dataList, sortType);

            List<GalleryImageInfo> result;
            // Page 0 fills the slots left after the fixed tiles. With occupyNum 3 that is 3 data
            // images, so 6 items in all.
            if (pageIndex == 0)
            {
                int nums = Mathf.Min(PageMaxImageNum - occupyNum, dataList.Count);
                result = dataList.GetRange(0, nums);
                if (defaultInfo != null)
                    result.Insert(0, defaultInfo);
                // The inserts at index 0 run in reverse, so the final order is AR entry, default
                // texture, used card, then the sorted images.
                result.Insert(0, new GalleryImageInfo(CurRoleID, CurBookID, "uv"+CurRoleID, GalleryImageInfo.ImageType.DEFAULT));
                if (needArEntrance)
                    result.Insert(0, new GalleryImageInfo(CurRoleID, CurBookID, "AR入口", GalleryImageInfo.ImageType.AR_CARD));
            }
            else
            {
                // Skips the images shown on earlier pages. In the example, page 1 starts at 3 and
                // takes 6 (images 3 to 8), and page 2 starts at 9 and takes 1. The clamp on
                // pageIndex keeps startIndex below dataList.Count, so count stays positive.
                int startIndex = PageMaxImageNum - occupyNum + PageMaxImageNum * (pageIndex - 1);
                int count = Mathf.Min(PageMaxImageNum , dataList.Count - startIndex);
                result = dataList.GetRange(startIndex, count);
            }
            return result;
        }

        /// <summary>
        /// Requests one page of the online gallery for CurRoleID starting at offset. The callback
        /// gets null when verification fails or the response has no "data".
        /// </summary>
        public void GetNetworkImageInfos(int offset, GalleryImageSort imageSort, Action<GalleryNetworkInfo> callback)
        {
            // The response handler is attached before the form is added and the request sent. It
            // runs later, so NetworkMaxPageNum changes only after the reply arrives.
            HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.GetGalleryListURL(),
                new HttpResponse(this, response =>
                {
                    GalleryNetworkInfo networkInfo = null;
                    JsonData jd;
                    var errorType = response.ResultVerify(out jd);
                    if (string.IsNullOrEmpty(errorType))
                    {
                        var jddata = jd["data"];
                        if (jddata != null)
                        {
                            networkInfo = JsonUtility.FromJson<GalleryNetworkInfo>(jddata.ToJson());
                            // Example: total_count 13 with page size 6 gives 3 network pages.
                            NetworkMaxPageNum = Mathf.CeilToInt((float)networkInfo.total_count / (float)PageMaxImageNum);
                        }
                    }
                    if (callback != null)
                        callback(networkInfo);

                }, HttpDataType.Text), HttpPriority.Normal);

            string orderByKey = null;
            string ordering = null;

            // TIME_DESC and any unlisted sort fall to the default case, ordering by server id
            // descending. Time sorting maps to id order.
            switch (imageSort)
            {
                case GalleryImageSort.THUMBS_UP_ASC:
                    orderByKey = "thumbs_up";
                    ordering = "asc";
                    break;
                case GalleryImageSort.THUMBS_UP_DESC:
                    orderByKey = "thumbs_up";
                    ordering = "desc";
                    break;
                case GalleryImageSort.TIME_ASC:
                    orderByKey = "id";
                    ordering = "asc";
                    break;
                default:
                    orderByKey = "id";
                    ordering = "desc";
                    break;
            }
            // Sends offset, sort key, direction, page size and role id as form data.
            request.AddForm(Singleton<NetWorkDataForm>.Instance.GetGalleryListData(offset, orderByKey, ordering, PageMaxImageNum, CurRoleID));
            request.SendRequest();
        }

        /// <summary>
        /// Pulls an uploaded image's current server details. imageInfo.networkInfo must already
        /// hold the server id, because it is read while the request is built.
        /// </summary>
        public void RefreshUploadedImageInfo(GalleryImageInfo imageInfo, Action<GalleryNetworkImageInfo> callback)
        {
            HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.CardInfoURL,
                new HttpResponse(this, (response) =>
                {
                    GalleryNetworkImageInfo result = null;
                    JsonData jsonData;
                    var errorType = response.ResultVerify(out jsonData);
                    if (string.IsNullOrEmpty(errorType))
                    {
                        JsonData tempData = jsonData["data"];
                        if (tempData != null)
                        {
                            result = JsonUtility.FromJson<GalleryNetworkImageInfo>(tempData.ToJson());
                            // On success, the server's like count and like state overwrite the
                            // local ones, networkInfo is replaced by the full server record, and
                            // the metadata is saved.
                            imageInfo.thumbsUpNums = result.thumbs_up;
                            imageInfo.hasThumbsUp = result.has_thumbs_up;
                            imageInfo.networkInfo = result;
                            SaveImageInfos();
                        }
                    }
                    if (callback != null)
                        callback(result);

                }, HttpDataType.Text), HttpPriority.Normal);

            request.AddForm(Singleton<NetWorkDataForm>.Instance.GetCardInfo(imageInfo.networkInfo.id));
            request.SendRequest();
        }

        /// <summary>
        /// Makes imageInfo the active texture for its book and role, then tells listeners that
        /// role's look changed.
        /// </summary>
        public void SetImageUsed(GalleryImageInfo imageInfo)
        {
            if (_imageInfoList == null)
                return;
            // Clears every CARD_USED entry of the same book and role first, so at most one stays
            // marked after this call.
            foreach (var item in _imageInfoList)
            {
                if (item.bookID == imageInfo.bookID && item.roleID == imageInfo.roleID && item._imageType == GalleryImageInfo.ImageType.CARD_USED)
                {
                    item._imageType = GalleryImageInfo.ImageType.NORMAL;
                }
            }
            // A DEFAULT tile is a synthetic entry that is not in the list. Choosing it just sets
            // the prefs flag, while a real image clears the flag and becomes CARD_USED.
            if (imageInfo._imageType == GalleryImageInfo.ImageType.DEFAULT)
                Singleton<PlayerPrefsManager>.Instance.SetUsedDefaultCard(imageInfo.bookID, imageInfo.roleID, true);
            else
            {
                Singleton<PlayerPrefsManager>.Instance.SetUsedDefaultCard(imageInfo.bookID, imageInfo.roleID, false);
                imageInfo._imageType = GalleryImageInfo.ImageType.CARD_USED;
            }
            SaveImageInfos();
            GlobalEvent.Instance.Dispatch(GlobalEventId.CHANGE_ROLE_SHAPE, imageInfo.roleID);
        }

        /// <summary>
        /// Saves a downloaded online image locally as PNG, adds it as a new uploaded entry marked
        /// CARD_USED, and makes it the role's active texture.
        /// </summary>
        public void SetNetworkImageUsed(GalleryNetworkImageInfo networkImageInfo, Texture2D texture)
        {
            if (_imageInfoList == null)
                return;

            // The local SHA1 and file come from this PNG encoding, and the file is named after the
            // server imageName.
            byte[] bytes = texture.EncodeToPNG();
            string imgFile = ResPathsDefine.PersonalGalleryImageFilePath + networkImageInfo.imageName;
            Singleton<FileManager>.Instance.SaveImageToClient(imgFile, bytes);
            GalleryImageInfo imageInfo = new GalleryImageInfo(networkImageInfo.imageName, networkImageInfo.role_id, networkImageInfo.book_id,
                "淘淘与魔豆", true, networkImageInfo.thumbs_up, networkImageInfo.has_thumbs_up);
            imageInfo.fileSha1 = Singleton<FileManager>.Instance.SHA1FileData(bytes);
            imageInfo.networkInfo = networkImageInfo;
            imageInfo._imageType = GalleryImageInfo.ImageType.CARD_USED;
            // This clearing pass matches by role only, regardless of book, unlike SetImageUsed.
            foreach (var item in _imageInfoList)
            {
                if (item.roleID == networkImageInfo.role_id && item._imageType == GalleryImageInfo.ImageType.CARD_USED)
                {
                    item._imageType = GalleryImageInfo.ImageType.NORMAL;
                }
            }
            _imageInfoList.Add(imageInfo);
            // Clearing the default flag makes GetUsedImageByRoleId return this entry instead of
            // the default.
            Singleton<PlayerPrefsManager>.Instance.SetUsedDefaultCard(networkImageInfo.book_id, networkImageInfo.role_id, false);
            SaveImageInfos();
            GlobalEvent.Instance.Dispatch(GlobalEventId.CHANGE_ROLE_SHAPE, networkImageInfo.role_id);
        }

        /// <summary>
        /// A local entry counts as used if it is CARD_USED, or if it is the DEFAULT tile while the
        /// prefs flag is set. The flag reads as true when unset.
        /// </summary>
        public bool CheckImageUsed(GalleryImageInfo imageInfo)
        {
            if (imageInfo._imageType == GalleryImageInfo.ImageType.CARD_USED)
                return true;
            if (imageInfo._imageType == GalleryImageInfo.ImageType.DEFAULT
                 && Singleton<PlayerPrefsManager>.Instance.GetUsedDefaultCard(imageInfo.bookID, imageInfo.roleID, true))
                return true;
            return false;
        }

        /// <summary>
        /// An online image counts as used only when a local copy with the same server id exists and
        /// is CARD_USED.
        /// </summary>
        public bool CheckImageUsed(GalleryNetworkImageInfo imageInfo)
        {
            GalleryImageInfo clientImageInfo;
            if (Singleton<GalleryManager>.Instance.CheckNetworkImageDownloaded(imageInfo, out clientImageInfo))
            {
                if (clientImageInfo._imageType == GalleryImageInfo.ImageType.CARD_USED)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the role's book, then returns a fresh DEFAULT entry if the default flag is set
        /// (true when unset), else the CARD_USED entry, else null.
        /// </summary>
        public GalleryImageInfo GetUsedImageByRoleId(int roleId)
        {
            var bookId = Singleton<HssdManager>.Instance.getBookIdByRoleId(roleId);
            if (Singleton<PlayerPrefsManager>.Instance.GetUsedDefaultCard(bookId, roleId, true))
            {
                return new GalleryImageInfo(roleId, bookId, "uv" + roleId, GalleryImageInfo.ImageType.DEFAULT);
            }
            foreach (GalleryImageInfo info in _imageInfoList)
            {
                if (info.bookID == bookId && info.roleID == roleId && info._imageType == GalleryImageInfo.ImageType.CARD_USED)
                    return info;
            }

            return null;
        }

        /// <summary>
        /// Removes the entry and its image file. If it was the active card, the role falls back to
        /// the default texture. The callback always receives true.
        /// </summary>
        public void DeleteImage(GalleryImageInfo imageInfo, Action<bool> callback)
        {
            if (imageInfo._imageType == GalleryImageInfo.ImageType.CARD_USED)
            {
                Singleton<PlayerPrefsManager>.Instance.SetUsedDefaultCard(imageInfo.bookID, imageInfo.roleID, true);
            }
            _imageInfoList.Remove(imageInfo);
            SaveImageInfos();
            string imgFile = ResPathsDefine.PersonalGalleryImageFilePath + imageInfo.imageName;
            Singleton<FileManager>.Instance.RemoveFileToClient(imgFile);

            if (callback != null)
                callback(true);
        }

        /// <summary>
        /// Uploads a local image. The callback gets true only after both the upload and the
        /// follow-up detail refresh succeed.
        /// </summary>
        public void UploadImage(GalleryImageInfo imageInfo, Action<bool> callback)
        {
            // Passes roleID.GetHashCode(), which for an int is the value itself, along with the
            // file name, SHA1 and current like count.
            SingletonComponent<GalleryOperationNetwork>.Instance.GalleryUpLoadCard(imageInfo.roleID.GetHashCode(),
                imageInfo.imageName, imageInfo.fileSha1, imageInfo.thumbsUpNums,
                (isSuccess, info, imageServerName) =>
                {
                    if (isSuccess && info != null)
                    {
                        GalleryUploadReturnInfo upLoadReturnInfo = JsonUtility.FromJson<GalleryUploadReturnInfo>(info);
                        if (upLoadReturnInfo != null)
                        {
                            // The entry is marked uploaded and given a stub networkInfo with just
                            // the server id before the refresh. If the refresh then fails, the
                            // stub stays in memory.
                            imageInfo.isUpload = true;
                            imageInfo.networkInfo = new GalleryNetworkImageInfo()
                            {
                                id = upLoadReturnInfo.gallery_id
                            };

                            // The refresh fills in the full server record and saves the metadata
                            // on success. The return stops the fallback false callback below from
                            // also firing.
                            RefreshUploadedImageInfo(imageInfo, (networkInfo) =>
                            {
                                if (callback != null)
                                    callback(networkInfo != null);
                            });
                            return;
                        }
                    }
                    if (callback != null)
                        callback(false);
                });
        }

        /// <summary>
        /// Sends a report for an online image. has_report is set only when the server call
        /// succeeds, and the callback receives the same success value.
        /// </summary>
        public void ReportImage(GalleryNetworkImageInfo imageInfo, Action<bool> callback)
        {
            SingletonComponent<GalleryOperationNetwork>.Instance.GalleryOtherOperation("report", imageInfo.id, (isSuccess, data) =>
            {
                if (isSuccess)
                {
                    Debug.Log("举报成功");
                    imageInfo.has_report = true;
                }
                else
                {
                    Debug.Log("举报失败");
                }
                if (callback != null)
                {
                    callback(isSuccess);
                }
            });
        }

        /// <summary>
        /// Toggles a like on a local entry. Uploaded entries go through the server, while others
        /// change only in memory and are saved on the next SaveImageInfos.
        /// </summary>
        public void LikeImage(GalleryImageInfo imageInfo, Action<bool> callback)
        {
            // For uploaded entries the toggle is applied only after the server accepts it, and is
            // mirrored into networkInfo so sorting, which reads networkInfo for uploaded items,
            // sees it.
            if (imageInfo.isUpload)
            {
                SingletonComponent<GalleryOperationNetwork>.Instance.GalleryOtherOperation("thumbs_up", imageInfo.networkInfo.id, (isSuccess, data) =>
                {
                    if (isSuccess)
                    {
                        imageInfo.hasThumbsUp = !imageInfo.hasThumbsUp;
                        if (imageInfo.hasThumbsUp)
                            imageInfo.thumbsUpNums++;
                        else
                            imageInfo.thumbsUpNums--;
                        imageInfo.networkInfo.has_thumbs_up = imageInfo.hasThumbsUp;
                        imageInfo.networkInfo.thumbs_up = imageInfo.thumbsUpNums;
                    }
                    if (callback != null)
                    {
                        callback(isSuccess);
                    }
                });
            }
            else
            {
                // Example: not liked with 4 likes becomes liked with 5, and toggling again gives
                // 4.
                imageInfo.hasThumbsUp = !imageInfo.hasThumbsUp;
                if (imageInfo.hasThumbsUp)
                    imageInfo.thumbsUpNums++;
                else
                    imageInfo.thumbsUpNums--;

                if (callback != null)
                {
                    callback(true);
                }
            }
        }

        /// <summary>
        /// Same server toggle for an online-only image. Only the passed object changes, and no
        /// local metadata is saved.
        /// </summary>
        public void LikeImage(GalleryNetworkImageInfo imageInfo, Action<bool> callback)
        {
            SingletonComponent<GalleryOperationNetwork>.Instance.GalleryOtherOperation("thumbs_up", imageInfo.id, (isSuccess, data) =>
            {
                if (isSuccess)
                {
                    imageInfo.has_thumbs_up = !imageInfo.has_thumbs_up;
                    if (imageInfo.has_thumbs_up)
                        imageInfo.thumbs_up++;
                    else
                        imageInfo.thumbs_up--;
                }
                if (callback != null)
                {
                    callback(isSuccess);
                }
            });
        }

        /// <summary>
        /// Finds the local entry whose networkInfo has the same server id. It returns the first
        /// match, or false with null when there is none or the list is not loaded.
        /// </summary>
        public bool CheckNetworkImageDownloaded(GalleryNetworkImageInfo imageInfo, out GalleryImageInfo clientImageInfo)
        {
            clientImageInfo = null;
            if (_imageInfoList == null)
                return false;
            foreach (var item in _imageInfoList)
            {
                if (item.networkInfo != null && item.networkInfo.id == imageInfo.id)
                {
                    clientImageInfo = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sorts in place. Time sorts compare year, month, day, hour, minute and second in turn. A
        /// sort type with no case leaves the order unchanged.
        /// </summary>
        private void SortImages(List<GalleryImageInfo> dataList, GalleryImageSort sortType)
        {
            switch (sortType)
            {
                case GalleryImageSort.TIME_DESC:
                    // Naming the lambda parameters (y, x) swaps the operands, which turns the
                    // ascending comparison below into a descending one.
                    dataList.Sort((y, x) =>
                    {
                        int result = x.createYear.CompareTo(y.createYear);
                        if (result == 0)
                        {
                            result = x.createMonth.CompareTo(y.createMonth);
                            if (result == 0)
                            {
                                result = x.createDay.CompareTo(y.createDay);
                                if (result == 0)
                                {
                                    result = x.createHour.CompareTo(y.createHour);
                                    if (result == 0)
                                    {
                                        result = x.createMinute.CompareTo(y.createMinute);
                                        if (result == 0)
                                        {
                                            result = x.createSecond.CompareTo(y.createSecond);
                                        }
                                    }
                                }
                            }
                        }
                        return result;
                    });
                    break;
                case GalleryImageSort.TIME_ASC:
                    dataList.Sort((x, y) =>
                    {
                        int result = x.createYear.CompareTo(y.createYear);
                        if (result == 0)
                        {
                            result = x.createMonth.CompareTo(y.createMonth);
                            if (result == 0)
                            {
                                result = x.createDay.CompareTo(y.createDay);
                                if (result == 0)
                                {
                                    result = x.createHour.CompareTo(y.createHour);
                                    if (result == 0)
                                    {
                                        result = x.createMinute.CompareTo(y.createMinute);
                                        if (result == 0)
                                        {
                                            result = x.createSecond.CompareTo(y.createSecond);
                                        }
                                    }
                                }
                            }
                        }
                        return result;
                    });
                    break;
                case GalleryImageSort.THUMBS_UP_DESC:
                    // Uploaded entries are ranked by the server count in networkInfo, others by
                    // the local count. Comparing y to x gives descending order.
                    dataList.Sort((x, y) =>
                    {
                        int xNums = x.isUpload ? x.networkInfo.thumbs_up : x.thumbsUpNums;
                        int yNums = y.isUpload ? y.networkInfo.thumbs_up : y.thumbsUpNums;
                        return yNums.CompareTo(xNums);
                    });
                    break;
                case GalleryImageSort.THUMBS_UP_ASC:
                    // Same comparison with swapped parameter names, which gives ascending order.
                    dataList.Sort((y, x) =>
                    {
                        int xNums = x.isUpload ? x.networkInfo.thumbs_up : x.thumbsUpNums;
                        int yNums = y.isUpload ? y.networkInfo.thumbs_up : y.thumbsUpNums;
                        return yNums.CompareTo(xNums);
                    });
                    break;
            }
        }

        /// <summary>
        /// Loads a saved gallery image from disk and names the texture after its file.
        /// </summary>
        public void GetUVTextureByName(string imageName, Action<Texture2D> callback)
        {
            string imgFile = "file://" + ResPathsDefine.PersonalGalleryImageFilePath + imageName;
            SingletonComponent<NetWorkOperation>.Instance.LoadClientImage(imgFile, (result, texture) =>
            {
                texture.name = imageName;
                callback(texture);
            });
        }

        /// <summary>
        /// Coroutine that delivers a role's active texture exactly once: the first CARD_USED image
        /// on disk, or else the default from the bundle.
        /// </summary>
        public IEnumerator AsyncGetUVUsedForRole(int bookId, int roleId, Action<Texture2D> callback)
        {
            // Waits frame by frame until the metadata load callback has run.
            while (IsLoadFinish == false)
                yield return null;

            bool isLocal = false;
            // Only the first matching entry is loaded. imgName is copied so the async callback
            // names the right texture.
            foreach (var item in _imageInfoList)
            {
                if (item.bookID == bookId && item.roleID == roleId && item._imageType == GalleryImageInfo.ImageType.CARD_USED)
                {
                    string imgFile = "file://" + ResPathsDefine.PersonalGalleryImageFilePath + item.imageName;
                    var imgName = item.imageName;
                    SingletonComponent<NetWorkOperation>.Instance.LoadClientImage(imgFile, (imgResult, texture) =>
                    {
                        texture.name = imgName;
                        callback(texture);
                    });
                    isLocal = true;
                    break;
                }
            }
            // The default bundle is resolved through DefaultUVBundleName() with no argument, that
            // is, from CurBookID rather than the bookId parameter.
            if (!isLocal)
            {
                PTResourceManager.Instance.LoadAssetAsync<Texture2D>(DefaultUVBundleName(), "uv" + roleId, (isSuccess, texture) =>
                {
                    texture.name = "default_uv" + roleId;
                    callback(texture);
                });
            }
        }

        /// <summary>
        /// Counts the textures AsyncGetAllUVForRole will deliver: the default plus every saved
        /// entry of that book and role. Example: 2 saved entries gives 3.
        /// </summary>
        public int GetAllUVCountForRole(int bookId, int roleId)
        {
            int count = 1;
            foreach (var item in _imageInfoList)
            {
                if (item.bookID == bookId && item.roleID == roleId)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Coroutine that calls back once per texture, first the default and then saved images from
        /// oldest to newest. Each load finishes before the next one starts.
        /// </summary>
        public IEnumerator AsyncGetAllUVForRole(int bookId, int roleId, Action<Texture2D> callback)
        {
            while (IsLoadFinish == false)
                yield return null;

            bool loaded = false;
                // The closure sets the shared loaded flag, which the loop below polls to keep the
                // loads one at a time and in order.
                PTResourceManager.Instance.LoadAssetAsync<Texture2D>(DefaultUVBundleName(), "uv" + roleId, (isSucess, texture) =>
                {
                    texture.name = "default_uv" + roleId;
                    if (callback != null)
                        callback(texture);
                    texture = null;
                    loaded = true;
                });
            // yield return 0 waits one frame per check.
            while (!loaded)
                yield return 0;

            List<GalleryImageInfo> infos = new List<GalleryImageInfo>();
            foreach (var item in _imageInfoList)
            {
                if (item.bookID == bookId && item.roleID == roleId)
                {
                    infos.Add(item);
                }
            }
            // Oldest first, so the callback order matches creation time.
            SortImages(infos, GalleryImageSort.TIME_ASC);
            foreach (var imageInfo in infos)
            {
                // The flag is reset before each load so the wait below blocks until that
                // particular image's callback has run.
                loaded = false;
                string imgFile = "file://" + ResPathsDefine.PersonalGalleryImageFilePath + imageInfo.imageName;
                var imgName = imageInfo.imageName;
                SingletonComponent<NetWorkOperation>.Instance.LoadClientImage(imgFile, (result, texture) =>
                {
                    texture.name = imgName;
                    if (callback != null)
                        callback(texture);
                    texture = null;
                    loaded = true;
                });
                while (!loaded)
                    yield return 0;
            }
        }
    }
}
