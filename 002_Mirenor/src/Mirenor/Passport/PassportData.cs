/*
 * Holds a signed-in user's passport: user id, nickname, access token with its expiry, refresh
 * token and a Tmp flag, serialized to JSON by Unity's JsonUtility through public fields.
 */
using System;
using UnityEngine;

namespace Mirenor.Passport
{
	[Serializable]
	public class PassportData
	{
		public int UId;
        public string Nickname;
		
		public string Token;
		public int ExpireTime;
		public string RefreshToken;

		public bool Tmp;

        public PassportData()
        {

        }

		public PassportData (int uid, string nickname, string token, int expireTime, string refreshToken, bool tmp)
		{
			UId = uid;
			Nickname = nickname;

			Token = token;
			ExpireTime = expireTime;
			RefreshToken = refreshToken;
			Tmp = tmp;
		}

		public string ToJson()
		{
			return JsonUtility.ToJson(this);
		}
	}
}
