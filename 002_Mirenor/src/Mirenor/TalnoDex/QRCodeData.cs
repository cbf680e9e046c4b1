/*
 * Stores each book's QR code id in PlayerPrefs under storageKey followed by the book id; e.g. book
 * 12 uses "new_qrcode_identifie12". A missing id reads as -1, so a stored -1 also counts as
 * unbound. Book 1 falls back to the bare storageKey when its own key is missing, and removing book
 * 1 deletes both keys.
 */
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public static class QRCodeData 
    {
        //a book only have one qrcode identifier,unredirectable
        private const string storageKey = "new_qrcode_identifie";
        #region Public Function
        public static void SaveBookQRCodeId(int bookId, int codeId)
        {
            PlayerPrefs.SetInt(storageKey + bookId, codeId);
        }

        public static bool BookIsBindQRCode(int bookId)
        {
            // Books whose config does not need QR verification count as bound without any stored
            // id.
            if (!Singleton<HssdManager>.Instance.getBookSDByBookId(bookId).NeedQRVerify)
                return true;
            bool exist = !(-1 == PlayerPrefs.GetInt(storageKey + bookId, -1));
            if (!exist && bookId == 1)
            {
                //compatibility old book(月知之光)
                exist = !(-1 == PlayerPrefs.GetInt(storageKey, -1));
            }
            return exist;
        }

        public static int GetBookQRCodeId(int bookId)
        {
            int qrId = PlayerPrefs.GetInt(storageKey + bookId, -1);
            if (qrId == -1 && bookId == 1)
            {
                //compatibility old book(月知之光)
                qrId = PlayerPrefs.GetInt(storageKey, -1);
            }
            return qrId;
        }

        public static void RemoveQRCodeId(int bookId)
        {
            PlayerPrefs.DeleteKey(storageKey + bookId);
            if (bookId == 1)
                PlayerPrefs.DeleteKey(storageKey);
            // PlayerPrefs.Save writes the deletions to disk now; SaveBookQRCodeId does not call
            // it.
            PlayerPrefs.Save();
        }
        #endregion

    }
}
