using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using RalviTor.Core;

namespace Mirenor.Passport
{
    public class PassportUtils
    {
        public static string GetDeviceId()
        {
            return PTMonoSingleton<RalviTor.PTUGame>.Instance.mirenorUniqueDeviceId;
        }

        public static string GetAppVersion()
        {
            // A fixed value that is sent as version and is part of the login sign.
            return "1.0.0";
        }

        //转化为md5加密
        public static string GetMd5Hash(MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(UTF8Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data  
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" gives two lowercase digits per byte: 16 MD5 bytes become 32 hex characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
    }
}
