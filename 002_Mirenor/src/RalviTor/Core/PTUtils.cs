using System;
using UnityEngine;

namespace RalviTor.Core
{
	public static class PTUtils
	{
		public static bool IsNetworkReachable()
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}

		/// <summary>
		/// Milliseconds since 1970-01-01 UTC.
		/// </summary>
		public static long GetCurrentMilli()
		{
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}

		/// <summary>
		/// Compares dotted versions part by part as numbers: negative when a is older than b, 0 when
		/// equal, positive when newer. Missing parts count as 0 ("1.2" equals "1.2.0"), and a part
		/// that is not a number counts as 0.
		/// </summary>
		public static int CompareVersion(string a, string b)
		{
			string[] pa = (a ?? string.Empty).Split('.');
			string[] pb = (b ?? string.Empty).Split('.');
			for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
			{
				int va = 0, vb = 0;
				if (i < pa.Length) int.TryParse(pa[i], out va);
				if (i < pb.Length) int.TryParse(pb[i], out vb);
				if (va != vb)
				{
					return va < vb ? -1 : 1;
				}
			}
			return 0;
		}

		public static string Md5Sum(string input)
		{
			return HashHelper.CreateMD5Hash(input);
		}
	}
}
