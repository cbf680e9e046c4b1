/*
 * Lets static code get a role's UV texture: GalleryManager's loading coroutine runs on
 * CoroutineHelper and then calls the callback.
 */
using System;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class ModelChangeUVToLua
    {
        public static void GetModelUVTexture(int bookID, int roleID,Action<Texture2D> callback)
        {
            SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(Singleton<GalleryManager>.Instance.AsyncGetUVUsedForRole(bookID, roleID, callback));
        }
    }

}
