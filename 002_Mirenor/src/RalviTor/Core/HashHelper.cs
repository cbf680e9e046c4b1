using System.Security.Cryptography;

namespace RalviTor.Core
{
	public static class HashHelper
	{
		/// <summary>
		/// MD5 of the UTF-8 bytes of input as 32 lower-case hex digits, the form the signed requests
		/// carry (the same digest the passport and app helpers compute).
		/// </summary>
		public static string CreateMD5Hash(string input)
		{
			using (MD5 md5 = MD5.Create())
			{
				return Mirenor.TalnoDex.Utils.GetMd5Hash(md5, input ?? string.Empty);
			}
		}
	}
}
