/*
 * Keeps the current book ID together with its BookSD from HssdManager, and loads a book's Lua
 * entry script by resetting the Lua search path to that book's folder and running Init.lua.
 */
using System;
using Mirenor.TalnoDex.Hssd;
using DranoTec;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class BookManager : Singleton<BookManager>
    {
        /// <summary>
        /// 临时ID
        /// </summary>
        private int _curBookId = 1;

        public int CurBookID
        {
            get { return _curBookId; }
            // CurBookSd is null until this setter first runs; after that, each assignment
            // refreshes it to match the new ID.
            set
            {
                _curBookId = value;
                _curBookSD = HssdManager.Instance.getBookSDByBookId(_curBookId);
            }
        }

        private BookSD _curBookSD;

        public BookSD CurBookSd
        {
            get { return _curBookSD; }
        }

        private string curLuaPath;

        /// <summary>
        /// 加载教材lua
        /// </summary>
        public void DoLua(string luaBundleName)
        {
            if (string.IsNullOrEmpty(luaBundleName))
            {
                return;
            }
            // For example, "abc" gives "Books/abc/abc_Lua"; a repeated call with the same name
            // returns early without reloading.
            string path = string.Format("Books/{0}/{1}_Lua", luaBundleName, luaBundleName);
            if (path.Equals(curLuaPath))
            {
                return;
            }
            curLuaPath = path;
            LuaMain.getInstance().ClearSearchPath();
            LuaMain.AddSearchPath(path);
            LuaMain.getInstance().DoFile("Init.lua");
        }
    }
}
