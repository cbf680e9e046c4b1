/*
 * Wraps Unity PlayerPrefs with typed helpers, stores booleans as the ints 1 and 0, and builds one
 * default-card key per book and role.
 */
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class PlayerPrefsManager : Singleton<PlayerPrefsManager>
    {
        // 默认卡书签
        private const string sIsUsedDefaultCard = "isUsedDefaultCard";
        public const string sCopyKey = "isCopyto";

        public void ClearAllKeyValue()
        {
            // Deletes every stored key, not only the ones this class defines.
            PlayerPrefs.DeleteAll();
        }

        public void ClearKeyValue(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
        #region UsedDefaultCard

        public void ClearUsedDefaultCardValue(int bookID, int roleID)
        {
            ClearKeyValue(GetUsedDefaultCardKey(bookID, roleID));
        }

        private string GetUsedDefaultCardKey(int bookID, int roleID)
        {
            // Book 3 and role 7 give "3_7_isUsedDefaultCard".
            return bookID + "_" + roleID + "_" + sIsUsedDefaultCard;
        }

        public void SetUsedDefaultCard(int bookID, int roleID, bool value)
        {
            // Goes through SetIntKeyValue, using the same 1/0 encoding that GetBoolValue reads
            // back.
            SetIntKeyValue(GetUsedDefaultCardKey(bookID, roleID), value ? 1 : 0);
        }

        public bool GetUsedDefaultCard(int bookID, int roleID, bool defaultValue = false)
        {
            return GetBoolValue(GetUsedDefaultCardKey(bookID, roleID), defaultValue);
        }

        #endregion


        #region int
        public void SetIntKeyValue(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public int GetIntValue(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        #endregion

        #region bool
        public void SetBoolKeyValue(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public bool GetBoolValue(string key, bool defaultValue = false)
        {
            // Only a stored 1 reads as true, so a stored 2 reads as false; a missing key yields
            // defaultValue.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1 ? true : false;
        }
        #endregion
    }
}
