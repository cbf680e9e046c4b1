// Stand-in for the SimpleDiskUtils plugin: free space of the drive that holds persistentDataPath.
using System.IO;
using UnityEngine;

namespace SimpleDiskUtils
{
    public static class DiskUtils
    {
        // Free megabytes on the drive of the app's data folder (the flag picks external storage on a
        // phone; here both are that drive).
        public static int CheckAvailableSpace(bool isExternalStorage = true)
        {
            string path = Path.GetFullPath(Application.persistentDataPath);
            while (!Directory.Exists(path) && Path.GetDirectoryName(path) != null)
                path = Path.GetDirectoryName(path);
            long free = new DriveInfo(path).AvailableFreeSpace / (1024L * 1024L);
            return free > int.MaxValue ? int.MaxValue : (int)free;
        }
    }
}
