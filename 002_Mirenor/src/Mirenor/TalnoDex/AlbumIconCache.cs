/*
 * Keeps album icon textures in memory, keyed by a book id and goods id pair, and shares them
 * through the singleton instance. Adding an icon first looks the pair up and skips it if found, so
 * the first texture stored for a pair is the one that stays. A lookup scans the list from the
 * start and returns null when no entry matches. Nothing in this class removes entries.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class AlbumIconCache : Singleton<AlbumIconCache>
    {
        public class AlbumIcon
        {
            public int BookId;
            public int GoodsId;
            public NTexture Texture;

            public AlbumIcon(int bookId, int goodsId, NTexture texture)
            {
                BookId = bookId;
                GoodsId = goodsId;
                Texture = texture;
            }
        }

        /// <summary>
        /// Plain list with a linear search, so each lookup costs time in proportion to the number
        /// of cached icons.
        /// </summary>
        private List<AlbumIcon> _iconCache = new List<AlbumIcon>();

        public void AddAlbumIconToCache(int bookId, int goodsId, NTexture texture)
        {
            // Passing the same pair a second time does nothing, even if the new texture is
            // different.
            if (null == GetAlbumIconFromCache(bookId, goodsId))
            {
                _iconCache.Add(new AlbumIcon(bookId, goodsId, texture));
                Debug.Log("Cache album icon: " + bookId + " -- " + goodsId);
            }
        }

        public NTexture GetAlbumIconFromCache(int bookId, int goodsId)
        {
            for (int i = 0; i < _iconCache.Count; i++)
            {
                if (bookId == _iconCache[i].BookId && goodsId == _iconCache[i].GoodsId)
                {
                    return _iconCache[i].Texture;
                }
            }

            return null;
        }
    }
}
