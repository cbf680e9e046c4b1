/*
 * Holds static helpers used across the game for text encoding, hashing, time formatting, local
 * storage checks, scene layers and back-key registration. None of the methods keep state. The two
 * hex converters pair with each other, and so do the two binary converters. The back-key helpers
 * hand a page and its handler to AndroidBackKeyListener. The storage, device and resource-path
 * helpers read from PlayerPrefs, the game singleton and ResPathsDefine.
 */
namespace Mirenor.TalnoDex
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class Utils
    {
        public static void RegisterBackKeyListener(BasePage page, Action actionFunc)
        {
            AndroidBackKeyListener.Instance.Register(page, actionFunc);
        }

        /// <summary>
        /// Reads two hex digits at a time, for example "4142" gives "AB". Input of odd length makes
        /// Substring throw once one digit is left.
        /// </summary>
        public static string ConvertHexToString(string HexValue)
        {
            string item = string.Empty;
            while (HexValue.Length > 0)
            {
                item = item + Convert.ToChar(Convert.ToUInt32(HexValue.Substring(0, 2), 0x10)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return item;
        }

        public static string ConvertStringToHex(string asciiString)
        {
            string str = string.Empty;
            string str2 = asciiString;
            int index = 0;
            while (index < str2.Length)
            {
                char ch = str2[index];
                int num2 = ch;
                // The char code goes through a decimal string and back before formatting. x2 is
                // only a minimum width, so a code above 0xFF gives more digits, for example 0x4E2D
                // gives "4e2d".
                str = str + string.Format("{0:x2}", Convert.ToUInt32(num2.ToString()));
                index++;
            }
            return str;
        }

        public static string DecodeFromBinary(string s)
        {
            // Only the first unbroken run of 8-bit groups is read. Any other text, or a later run,
            // is ignored.
            CaptureCollection captures = Regex.Match(s, "([01]{8})+").Groups[1].Captures;
            byte[] bytes = new byte[captures.Count];
            for (int i = 0; i < captures.Count; i++)
            {
                bytes[i] = Convert.ToByte(captures[i].Value, 2);
            }
            // Encoding.Unicode is UTF-16 little-endian, so every two bytes make one char. This
            // matches EncodeToBinary.
            return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        }

        public static string EncodeToBinary(string s)
        {
            // Each char becomes two bytes and then sixteen bits, for example "A" gives
            // "0100000100000000".
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            StringBuilder builder = new StringBuilder(bytes.Length * 8);
            foreach (byte num in bytes)
            {
                builder.Append(Convert.ToString(num, 2).PadLeft(8, '0'));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns true only if both the phone number and the password keys hold non-empty strings.
        /// </summary>
        public static bool ExistLocalPassportInfo()
        {
            string str = PlayerPrefs.GetString("user_passport_phone_number", string.Empty);
            bool flag = !string.IsNullOrEmpty(str);
            string str2 = PlayerPrefs.GetString("user_passport_password", string.Empty);
            bool flag2 = !string.IsNullOrEmpty(str2);
            return (flag && flag2);
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds, for example 3725 gives "01:02:05". Hours
        /// of 100 or more print without a cap.
        /// </summary>
        public static string FormatTime(int time)
        {
            int num = time / 0xe10;
            int num2 = time % 0xe10;
            int num3 = num2 / 60;
            num2 %= 60;
            int num4 = num2;
            string str = (num < 10) ? ("0" + num) : num.ToString();
            string str2 = (num3 < 10) ? ("0" + num3) : num3.ToString();
            string str3 = (num4 < 10) ? ("0" + num4) : num4.ToString();
            return ((str + ":" + str2) + ":" + str3);
        }

        public static string GetDeviceId()
        {
            return RalviTor.PTUGame.Instance.mirenorUniqueDeviceId;
        }

        public static string GetMd5Hash(MD5 md5Hash, string input)
        {
            // The input is hashed as UTF-8, and each of the 16 digest bytes is written as two
            // lowercase hex digits, giving 32 characters.
            byte[] bytes = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.Append(bytes[i].ToString("x2"));
            }
            return builder.ToString();
        }

        public static string GetStoryAuditionCachePath(int bookId, int goodsId)
        {
            return (ResPathsDefine.AuditionFileTmpPath + bookId + "/" + goodsId + ".mp3");
        }

        public static string GetStoryIconPath(int bookId, int goodsId)
        {
            return (ResPathsDefine.ProductsInfoCacheFilePath + bookId + "/icon/" + goodsId + ".icon");
        }

        public static string GetTimeStamp(bool bflag = true)
        {
            // Time since the Unix epoch in UTC. By default it returns whole seconds; passing false
            // returns milliseconds. Convert.ToInt64 rounds rather than truncates.
            TimeSpan span = DateTime.UtcNow - new DateTime(0x7b2, 1, 1, 0, 0, 0, 0);
            return (!bflag ? Convert.ToInt64(span.TotalMilliseconds).ToString() : Convert.ToInt64(span.TotalSeconds).ToString());
        }

        public static bool IsPaibot()
        {
            string str = PTAndroidInterface.Instance.GetPTDeviceType();
            return (("Paibot" == str) || ("Paipad" == str));
        }

        public static bool IsPhoneNumber(string input)
        {
            Debug.Log("phoneNumber: " + input);
            // Only the length is checked, so any 11-character string is accepted.
            return (input.Length == 11);
        }

        /// <summary>
        /// Recurses depth-first, so the object and all its descendants end up on the same layer.
        /// </summary>
        public static void SetGameObjectLayer(GameObject go, int layer)
        {
            go.layer = layer;
            foreach (Transform transform in go.transform)
            {
                SetGameObjectLayer(transform.gameObject, layer);
            }
        }

        public static void UnRegisterBackKeyListener(BasePage page)
        {
            AndroidBackKeyListener.Instance.UnRegister(page);
        }
    }
}
