/*
 * Shows a paged, sortable image gallery in a FairyGUI list: one subclass reads pages from local
 * data, the other fetches them from a network service by offset. Each Refresh blocks user input,
 * clears the list, gets the page's image infos from the GalleryManager singleton, binds each list
 * cell to a CardItem, then updates the page label and re-enables input. ChangePage and Sort change
 * page, offset or sort state and then call Refresh. DisableUserInput, itemList, pageText and
 * galleryPage must be assigned before any of these run.
 */
using FairyGUI;
using System;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public abstract class Gallery
    {
        public enum eType
        {
            Client,
            Network
        }
        public eType galleryType;
        public GalleryPage galleryPage;
        public GList itemList;
        public GTextField pageText;

        protected int _curPageIndex;
        public GalleryImageSort curSortType { get { return _curSortType; } }
        protected GalleryImageSort _curSortType;

        /// <summary>
        /// Called with true when a refresh starts and false when it ends; it is invoked without a
        /// null check.
        /// </summary>
        public Action<bool> DisableUserInput;

        protected Gallery()
        {
            _curPageIndex = 0;
            _curSortType = GalleryImageSort.TIME_DESC;
        }

        public abstract void Refresh();
        public abstract void ChangePage(int change);

        public abstract void Sort(GalleryImageSort sortType);
    }

    public class ClientGallery : Gallery
    {
        public ClientGallery()
        {
            base.galleryType = eType.Client;
        }

        public override void Refresh()
        {
            DisableUserInput(true);
            itemList.numItems = 0;
            // The page index is passed by ref, so the manager may rewrite it, and the label below
            // shows whatever value it leaves.
            var dataList = Singleton<GalleryManager>.Instance.GetImageInfos(ref _curPageIndex, _curSortType);
            // The renderer captures this refresh's dataList, so it is replaced before numItems is
            // set and cells are drawn from the new data.
            itemList.itemRenderer = (index, gObj) =>
            {
                // List cells can be reused, so an existing CardItem is reused and one is added
                // only on a cell's first use.
                var item = gObj.displayObject.gameObject.GetComponent<CardItem>();
                if (item == null)
                    item = gObj.displayObject.gameObject.AddComponent<CardItem>();
                item.InitClientInfo(galleryPage, gObj.asCom, dataList[index]);
            };
            itemList.numItems = dataList.Count;

            pageText.text = (_curPageIndex + 1) + "/" + Singleton<GalleryManager>.Instance.ClientMaxPageNum;
            DisableUserInput(false);
        }

        public override void ChangePage(int change)
        {
            if (change == 0)
                return;
            // Clamped to 0..ClientMaxPageNum inclusive; for example, at page 0 with change -1 the
            // result is 0, so the method returns without refreshing.
            int page = Mathf.Clamp(_curPageIndex + change, 0, Singleton<GalleryManager>.Instance.ClientMaxPageNum);
            if (page == _curPageIndex)
                return;
            _curPageIndex = page;
            Refresh();
        }

        public override void Sort(GalleryImageSort sortType)
        {
            _curPageIndex = 0;
            _curSortType = sortType;
            Refresh();
        }
    }

    public class NetworkGallery : Gallery
    {
        private int _requestOffset;
        private int _curOffset;
        private int _nextOffset;

        /// <summary>
        /// Offset one page back, floored at zero; for example, _curOffset 10 with 20 images per
        /// page gives 0.
        /// </summary>
        private int _preOffset
        {
            get
            {
                return Mathf.Max(_curOffset - Singleton<GalleryManager>.Instance.PageMaxImageNum, 0);
            }
        }

        public NetworkGallery()
        {
            base.galleryType = eType.Network;
        }

        public override void Refresh()
        {
            DisableUserInput(true);
            itemList.numItems = 0;
            Singleton<GalleryManager>.Instance.GetNetworkImageInfos(_requestOffset, _curSortType, (networkInfo) =>
            {
                // On a null or empty reply the list stays cleared and the stored offsets keep
                // their old values.
                if (networkInfo == null || networkInfo.list.Length == 0)
                {
                    DisableUserInput(false);
                    return;
                }
                _curOffset = networkInfo.offset;
                _nextOffset = networkInfo.next_offset;
                Debug.LogFormat(">>>>>> network gallery list, _curOffset: {0}, _nextOffset: {1}, list count: {2}",
                    _curOffset, _nextOffset, networkInfo.list.Length);
                itemList.itemRenderer = (index, gObj) =>
                {
                    var item = gObj.displayObject.gameObject.GetComponent<CardItem>();
                    if (item == null)
                        item = gObj.displayObject.gameObject.AddComponent<CardItem>();
                    item.InitNetWorkInfo(galleryPage, gObj.asCom, networkInfo.list[index]);
                };
                itemList.numItems = networkInfo.list.Length;
                // Turns the zero-based offset into a one-based page; for example, offset 40 with
                // 20 per page gives ceil(41/20) = 3.
                _curPageIndex = Mathf.CeilToInt((_curOffset + 1) / (float)Singleton<GalleryManager>.Instance.PageMaxImageNum);
                pageText.text = _curPageIndex + "/" + Singleton<GalleryManager>.Instance.NetworkMaxPageNum;
                // Input is re-enabled after a 0.2 second delay rather than right away.
                SingletonComponent<CoroutineHelper>.Instance.DelayInvoke(() => {
                    DisableUserInput(false);
                }, 0.2f);
            });
        }

        public override void ChangePage(int change)
        {
            if (change == 0)
                return;
            if (change > 0 && _curPageIndex < Singleton<GalleryManager>.Instance.NetworkMaxPageNum)
            {
                _requestOffset = _nextOffset;
            }
            else if (change < 0 && _curPageIndex > 0)
            {
                _requestOffset = _preOffset;
            }

            // Refreshes only when the requested offset differs from the shown one; if neither
            // branch above ran, _requestOffset keeps its earlier value.
            if (_requestOffset != _curOffset)
                Refresh();
        }

        public override void Sort(GalleryImageSort sortType)
        {
            // A new sort always restarts from offset zero.
            _requestOffset = 0;
            _curSortType = sortType;
            Refresh();
        }
    }
}
