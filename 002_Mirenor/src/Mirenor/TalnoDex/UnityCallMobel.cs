/*
 * Bridges Unity code to Android Java: most methods get the current activity through
 * com.unity3d.player.UnityPlayer and call a static method on the AOSToolActivity Java class.
 * Saving an image writes the bytes to a fixed camera folder and asks Java to scan the new file.
 * Saving a video picks the newest .mp4 from the sessions folder under the temporary cache path,
 * copies it to a timestamped path and registers it through insertIntoMediaStore. The permission
 * methods log a message and report true.
 */
using System;
using System.IO;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class UnityCallMobel
    {
        /// <summary>
        /// 打开网页
        /// </summary>
        /// <param name="url">网页地址</param>
        public static void HyperlinkWithUrl(string url)
        {

            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("com.mirenor.modou.cn.AOSToolActivity");
            // The activity is passed as the first argument, followed by the URL.
            jo.CallStatic("openUrl", context, url);
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public static void CloseGame()
        {
            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("com.mirenor.modou.cn.AOSToolActivity");
            jo.CallStatic("CloseGame");
        }

        public static void SetStatusBarHidden(bool isHidden)
        {

        }

        /// <summary>
        /// 支持陀螺仪，手机使用
        /// </summary>
        /// <returns></returns>
        public static bool IsSupportGyro()
        {
            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("com.mirenor.modou.cn.AOSToolActivity");
            // Result comes straight from the Java isSupportGyro method.
            bool isSupport = jo.CallStatic<bool>("isSupportGyro", context);
            return isSupport;
        }

        /// <summary>
        /// 获取摄像机权限,代码逻辑是没有弹框权限，只有在真正调用摄像机时才会弹出授权框
        /// </summary>
        public static bool GetCameraSession()
        {
            Debug.Log("获取摄像机权限");
            return true;
        }

        /// <summary>
        /// 获取相册权限,代码逻辑是没有弹框权限，只有在真正调用摄像机录制视频时才会弹出授权框
        /// </summary>
        public static bool GetAuthorizationSession()
        {
            Debug.Log("获取相册权限");
            return true;
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        public static void GetAppVersion()
        {
            Debug.Log("获取版本号");
        }

        /// <summary>
        /// 苹果手机，获取麦克风权限
        /// </summary>
        public static bool GetAudioSession()
        {
			Debug.Log("获取麦克风权限");
            return true;
        }

        public static void CreatePhotoDirToSys(string dirName)
        {
        }

        /// <summary>
        /// 将图片保存到系统相册
        /// </summary>
        /// <param name="dirName">文件夹名称</param>
        /// <param name="datas">要保存的图片</param>
        public static void SaveImageToMobelPhoto(string dirName, byte[] datas, int lenght)
        {
            // lenght is only logged; the whole datas array is written.
            Debug.Log("lenght = " + lenght);

            string files_path = "/mnt/sdcard/DCIM/Camera";                          //保存路径            
            // The fixed folder is created if missing so WriteAllBytes has a directory to write
            // into.
            if (!Directory.Exists(files_path))
            {
                Directory.CreateDirectory(files_path);
            }
            DateTime n = DateTime.Now;

            // Date parts are joined without zero padding, so month 1 day 12 and month 11 day 2
            // both give "112"; names with equal digits are overwritten by WriteAllBytes.
            string fileName = "IMG_" + n.Year + n.Month + n.Day + "_" + n.Hour
                                      + n.Minute + n.Second + n.Millisecond;
            Debug.Log("save file name: " + fileName);
            files_path = files_path + "/" + fileName + ".png";
            File.WriteAllBytes(files_path, datas);

            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("com.mirenor.modou.cn.AOSToolActivity"); //如果这里空，说明有问题
            if (jo != null)
            {
                Debug.Log("activity scansdCardFile");
                // Here the path comes before the activity, unlike the other Java calls.
                jo.CallStatic("ScanSDCardFile", files_path, context);
            }
        }

        /// <summary>
        /// 获取机型
        /// </summary>
        /// <returns>Android 或 iphone6g</returns>
        public static string GetDeviceModel()
        {
            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("com.mirenor.modou.cn.AOSToolActivity");
            // Returns whatever string the Java GetDeviceModel call gives.
            return jo.CallStatic<string>("GetDeviceModel");
        }

        /// <summary>
        /// 保存视频到相册
        /// </summary>
        public static void AddVedioToMobelPhoto()
        {
            string files_path;
            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject context = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("com.mirenor.modou.cn.AOSToolActivity");
            // The default target folder comes from Java; only the IsPaibot branch swaps in the
            // fixed camera folder and creates it.
            files_path = jo.CallStatic<string>("getInnerSDCardPath");             //保存路径
            if (Utils.IsPaibot())
            {
                files_path = "/mnt/sdcard/DCIM/Camera";
                if (!Directory.Exists(files_path))
                {
                    Directory.CreateDirectory(files_path);
                }
            }

            DateTime n = DateTime.Now;

            // Same unpadded naming as for images, with an .mp4 extension added below.
            string fileName = "IMG_" + n.Year + n.Month + n.Day + "_" + n.Hour
                                      + n.Minute + n.Second + n.Millisecond;
            Debug.Log("save file name: " + fileName);
            files_path = files_path + "/" + fileName + ".mp4";
            Debug.Log("fullName = " + files_path);

            // Clips are searched one level deep: each subdirectory of sessions is listed, but not
            // deeper ones.
            string everyPlayDir = Application.temporaryCachePath + "/sessions";
            DateTime newestClipTime = DateTime.MinValue;
            if (Directory.Exists(everyPlayDir))
            {
                string[] pathDirs = Directory.GetDirectories(everyPlayDir);
                foreach (var item in pathDirs)
                {
                    if (Directory.Exists(item))
                    {
                        // 沙盒目录存放视频文件
                        string[] files = Directory.GetFiles(item);
                        foreach (var item2 in files)
                        {
                            // An .mp4 is copied to the target path only when it is newer than any
                            // clip copied before, so with several clips the newest one remains.
                            if (item2.EndsWith(".mp4") && File.GetLastWriteTime(item2) >= newestClipTime)
                            {
                                newestClipTime = File.GetLastWriteTime(item2);
                                // 原本用move,目前Android 11.0不知道move命令是否不能用了。先改成copy
                                if(File.Exists(files_path))
								{
                                    File.Delete(files_path);
                                }
                                File.Copy(item2, files_path);
                                // Called after every replacement, so the media store can be told
                                // about the same path more than once.
                                jo.CallStatic("insertIntoMediaStore", context, files_path);
                            }
                            else
                            {
                                // Logged for each file that is not .mp4 or is older than the
                                // newest clip seen.
                                Debug.Log("-------------1111");
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("-------------2222");
                    }

                }
            }
            else
            {
                // No sessions folder means no clip is copied at all.
                Debug.Log("-------------3333 everyPlayDir = " + everyPlayDir);
            }
        }
    }
}
