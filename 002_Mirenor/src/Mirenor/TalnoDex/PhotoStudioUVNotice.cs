/*
 * Keeps a small persisted record of roles that have new images. On creation, the singleton reads
 * photo_studio_uv_notice.json from the personal gallery info folder, falls back to an empty
 * record, and then listens for event 5004 carrying a role id. Adding or clearing a role updates
 * newestId and dataList and rewrites the JSON only when something changed. IsLoadFinish becomes
 * true after loading, and readers such as the photo studio list wait for it before using Info or
 * ExistRoleId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using FairyGUI;
using RalviTor.AssetBundles;
using UnityEngine;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using DranoTec;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// JsonUtility serialises these public fields; OnDeleteNewUV resets newestId to 0.
    /// </summary>
    [Serializable]
    public class PhotoStudioUVNoticeInfo
    {
        /// <summary>
        /// 最近一次的角色id
        /// </summary>
        public int newestId;
        /// <summary>
        /// 新角色id
        /// </summary>
        public int[] dataList;
    }


    public class PhotoStudioUVNotice : Singleton<PhotoStudioUVNotice>
    {
        public bool IsLoadFinish = false;

        private PhotoStudioUVNoticeInfo _noticeInfo;

        public PhotoStudioUVNotice()
        {
            if (!System.IO.Directory.Exists(ResPathsDefine.PersonalGalleryImageInfoPath))
            {
                System.IO.Directory.CreateDirectory(ResPathsDefine.PersonalGalleryImageInfoPath);
            }

            // The event listener is added only after loading, so no id is handled before
            // _noticeInfo exists. An ERROR result leaves the record null, and the fallback below
            // creates an empty one.
            SingletonComponent<NetWorkOperation>.Instance.LoadFile(noticeInfoPath, (result, infos) =>
            {
                if (result != NetWorkOperation.eOperation.ERROR)
                {
                    Debug.Log("notice infos = " + infos);
                    _noticeInfo = JsonUtility.FromJson<PhotoStudioUVNoticeInfo>(infos);
                }
                if (_noticeInfo == null)
                {
                    _noticeInfo = new PhotoStudioUVNoticeInfo();
                    _noticeInfo.dataList = new int[0];
                }
                GlobalEvent.Instance.AddListener(5004, OnAddNewUV, EPriority.Low);
                IsLoadFinish = true;
            });
        }

        public PhotoStudioUVNoticeInfo Info
        {
            get
            {
                return _noticeInfo;
            }
        }

        private string noticeInfoPath
        {
            get { return ResPathsDefine.PersonalGalleryImageInfoPath + "photo_studio_uv_notice.json"; }
        }

        public void SaveInfo()
        {
            string json = JsonUtility.ToJson(_noticeInfo);
            Singleton<FileManager>.Instance.SaveFileToClient(noticeInfoPath, json);
        }

        private void OnAddNewUV(object data)
        {
            bool flag = false;
            // data must be a boxed int. For example, id 7 with newestId 3 and dataList [3] gives
            // newestId 7 and dataList [3, 7], saved once.
            int dataId = (int)data;
            if (_noticeInfo.newestId != dataId)
            {
                _noticeInfo.newestId = dataId;
                flag = true;
            }

            var list = _noticeInfo.dataList.ToList<int>();
            if (!list.Contains(dataId))
            {
                list.Add(dataId);
                _noticeInfo.dataList = list.ToArray<int>();
                flag = true;
            }

            if (flag)
            {
                SaveInfo();
            }
        }

        public void OnDeleteNewUV(int roleId)
        {
            bool flag = false;
            // Removing 7 from newestId 7 and dataList [3, 7] gives 0 and [3], saved once; an
            // unknown id changes and saves nothing.
            if (_noticeInfo.newestId == roleId)
            {
                _noticeInfo.newestId = 0;
                flag = true;
            }

            var list = _noticeInfo.dataList.ToList<int>();
            if (list.Contains(roleId))
            {
                list.Remove(roleId);
                _noticeInfo.dataList = list.ToArray<int>();
                flag = true;
            }

            if (flag)
            {
                SaveInfo();
            }
        }

        /// <summary>
        /// Linear scan of dataList, which needs loading to have finished.
        /// </summary>
        public bool ExistRoleId(int roleId)
        {
            for (int index = 0; index < _noticeInfo.dataList.Length; ++index)
            {
                if (roleId == _noticeInfo.dataList[index])
                    return true;
            }

            return false;
        }
    }
}
