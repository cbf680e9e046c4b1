/*
 * Saves text and byte arrays to paths on the device and deletes files. Each save first creates the
 * parent folder, so writing into a new folder does not fail. A separate method hashes bytes with
 * SHA-1. The methods share no state with each other.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Writes and removes the app's own files on the device; missing folders are created.
    /// </summary>
    public class FileManager : Singleton<FileManager>
    {
        public void SaveFileToClient(string path, string text)
        {
            CreateDirectoryOf(path);
            // UTF8Encoding(false) writes no byte-order mark, so the file starts directly with the
            // text.
            File.WriteAllText(path, text, new UTF8Encoding(false));
        }

        public void SaveImageToClient(string path, byte[] bytes)
        {
            CreateDirectoryOf(path);
            File.WriteAllBytes(path, bytes);
        }

        public void RemoveFileToClient(string path)
        {
            // Only an existing file is deleted, so removing the same path twice does nothing the
            // second time.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// SHA-1 of the bytes as 40 lower-case hex digits.
        /// </summary>
        public string SHA1FileData(byte[] bytes)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                for (int i = 0; i < hash.Length; i++)
                {
                    // "x2" gives two lower-case hex digits per byte and keeps leading zeros: byte
                    // 0x0A becomes "0a", so a 20-byte hash gives 40 characters.
                    sb.Append(hash[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        private static void CreateDirectoryOf(string path)
        {
            string dir = Path.GetDirectoryName(path);
            // A bare file name has an empty directory part, so no folder is created and the write
            // goes to the current folder.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }
}
