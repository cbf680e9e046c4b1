/*
 * Keeps the current passport in memory and in an encrypted cache file, along with the user's
 * avatar texture. The singleton's constructor loads the file if it exists. CacheToLocal replaces
 * the memory copy and the file together, and CleanCache clears both along with the avatar file.
 * GetAvatarImage needs Data to be set, because the file name comes from its UId, and it tries
 * memory, then disk, then the network.
 */
using System;
using System.Text;
using UnityEngine;
using System.IO;

namespace Mirenor.Passport
{
	public class PassportDataMgr
	{
		public PassportDataMgr ()
		{
			LoginErrorTimes = 0;

			if (File.Exists (ResPathsDefine.PassportDataCacheFile)) {
				Cached = LoadCache ();
			} else {
				Cached = false;
			}
		}

		/// <summary>
		/// Chunk size in bytes for reading the cache file; LoadCache decrypts each chunk on its
		/// own.
		/// </summary>
		private static readonly int decryptSize = 10000016;

		private static PassportDataMgr instance;
		/// <summary>
		/// Built on first access, so the first read of Instance also reads and decrypts the cache
		/// file.
		/// </summary>
		public static PassportDataMgr Instance {
			get {
				if (instance == null)
					instance = new PassportDataMgr ();

				return instance;
			}
		}

		public bool Cached {
			get;
			private set;
		}

		public PassportData Data {
			get;
			private set;
		}

		public Texture2D AvatarImage {
			get;
			private set;
		}

		public int LoginErrorTimes;
		private const int loginErrorMaxLimitTimes = 3;
		/// <summary>
		/// The comparison is strictly greater than the limit: with a limit of 3, the mode starts at
		/// the fourth failed login.
		/// </summary>
		public bool IsSafeLoginMode ()
		{
			return (loginErrorMaxLimitTimes < LoginErrorTimes);
		}

		/// <summary>
		/// Only GetAvatarImage sets this; until then it is null, File.Exists is false in
		/// CleanCache, and no avatar file is deleted.
		/// </summary>
		private string avatarImagePath;

		private const string encryptKey = "ENCRYPT_KEY_PLACEHOLDER";

		public bool CacheToLocal (PassportData data)
		{
			if (data != null) {
				// A different user, or no user before, means the in-memory avatar belongs to
				// someone else, so it is dropped and GetAvatarImage reloads it.
				if (Data == null || Data.UId != data.UId) {
					AvatarImage = null;
				}
				Data = data;
				Cached = true;

				byte[] encryptData = new byte[0];
				// If serialization or encryption throws, the error is logged and encryptData stays
				// zero-length, so an empty file is written below.
				try {
					string jsonDataString = data.ToJson ();

					encryptData = AES.AESEncrypt (Encoding.UTF8.GetBytes (jsonDataString), encryptKey);
				} catch (Exception e) {
					Debug.LogError ("Message:" + e.Message);
				}

				// FileMode.CreateNew throws when the file exists, so the old file has to be
				// removed first.
				if (File.Exists (ResPathsDefine.PassportDataCacheFile)) {
					File.Delete (ResPathsDefine.PassportDataCacheFile);
				}

				string filepath = System.IO.Path.GetDirectoryName (ResPathsDefine.PassportDataCacheFile);
				if (!Directory.Exists (filepath)) {
					Directory.CreateDirectory (filepath);
				}

				using (FileStream dataCacheStream = new FileStream (ResPathsDefine.PassportDataCacheFile, FileMode.CreateNew, FileAccess.Write)) {
					if (dataCacheStream != null) {
						dataCacheStream.Write (encryptData, 0, encryptData.Length);
						dataCacheStream.Flush ();
					}
				}

				return true;
			}

			return false;
		}

		private bool LoadCache ()
		{
			try {
				string jsonDataString = string.Empty;
				using (FileStream dataCacheStream = new FileStream (ResPathsDefine.PassportDataCacheFile, FileMode.Open, FileAccess.Read)) {
					if (dataCacheStream.Length > 0) {
						// Index of the last chunk: a 25-byte file gives (25 - 1) / decryptSize =
						// 0, so the loop runs once and the last-chunk branch reads all 25 bytes.
						var block = ((int)dataCacheStream.Length - 1) / decryptSize;
						for (int i = 0; i <= block; i++) {	
							int number = decryptSize;
							if (i == block) {
								number = (int)dataCacheStream.Length - i * decryptSize;
							}
							byte[] readNum = new byte[number];

							dataCacheStream.Read (readNum, 0, number);

							byte[] decryptData = AES.AESDecrypt (readNum, encryptKey);

							jsonDataString += Encoding.UTF8.GetString (decryptData);
						}

						dataCacheStream.Close ();
					}
				}
				Data = JsonUtility.FromJson<PassportData>(jsonDataString);
				// JSON that yields no object counts as a failed load; any exception above is
				// logged and also returns false.
				if (Data == null) {
					return false;
				}
			} catch (Exception e) {
				Debug.LogError ("Message:" + e.Message);
				return false;
			}

			return true;
		}

		public void CleanCache ()
		{
            // Copies the signed-out user's id into GlobalData.UID before the data is dropped.
            if (Data != null)
            {
                GlobalData.UID = Data.UId;
            }
            Data = null;
			AvatarImage = null;
			Cached = false;

			if (File.Exists (ResPathsDefine.PassportDataCacheFile)) {
				File.Delete (ResPathsDefine.PassportDataCacheFile);
			}

			if (File.Exists (avatarImagePath)) {
				File.Delete (avatarImagePath);
			}
		}

        public void GetAvatarImage (Action onComplete)
        {

            if (AvatarImage != null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            string path = ResPathsDefine.UserDataDirectory + "avatarImage_";
            avatarImagePath = path + Instance.Data.UId + ".png";

            string[] urls = Directory.GetFiles(ResPathsDefine.UserDataDirectory);
            // Loads the current user's avatarImage_<UId>.png if present and deletes every other
            // file with that prefix, so only one avatar stays on disk; matching is exact string
            // equality with the GetFiles paths.
            for (int i = 0; i < urls.Length; i++)
            {
                if (avatarImagePath.Equals(urls[i]))
                {
                    AvatarImage = TalnoDex.GameUtils.LoadTextureFromFile(avatarImagePath);
                    if (onComplete != null)
                    {
                        onComplete();
                    }
                    Debug.Log(">>>>Find local avatar image: " + avatarImagePath);
                } else if (urls[i].StartsWith(path))
                {
                    File.Delete(urls[i]);
                    Debug.Log(">>>>Delete local avatar image: " + urls[i]);
                }
            }
            if (AvatarImage == null)
            {
                // Falls back to the network when no local file was loaded; a null texture is
                // replaced by the bundled default, which is not saved, while a downloaded one is
                // written for next time.
                SingletonComponent<PassportNetworkDispatcher>.Instance.GetAvatarImage(delegate (Texture2D texture)
                {
                    if (texture == null)
                    {
                        texture = Resources.Load<Texture2D>("DefaultRes/avatarImage_default");
                    }
                    else
                    {
                        TalnoDex.GameUtils.SaveTextureToFile(texture, avatarImagePath);
                        Debug.Log(">>>>Write local avatar image: " + avatarImagePath);
                    }
                    AvatarImage = texture;
                    if (onComplete != null)
                    {
                        onComplete();
                    }
                });
            }
        }
    }
}
