/*
 * Collects the app's local storage locations under Unity's persistentDataPath and fixes the server
 * environment as a compile-time constant.
 */
using UnityEngine;
public static class ResPathsDefine
{
	/// <summary>
	/// These fields are set once, when the class is first used. Entries ending in "/" are folders
	/// that file names get appended to; the rest name single files. Nothing here creates them.
	/// </summary>
	public static string UserDataDirectory = Application.persistentDataPath + "/";
	public static string MusicConfigFilePath = Application.persistentDataPath + "/MusicPaths/";
	public static string MusicDownFilePath = Application.persistentDataPath + "/MusicFiles/";
	public static string ProductsInfoCacheFilePath = Application.persistentDataPath + "/ProductsCache/";
	public static string PassportDataCacheFile = Application.persistentDataPath + "/passport.bin";
	public static string PassportAvatarImageFile = Application.persistentDataPath + "/avatarImage.png";
	public static string BooksInfoFile = Application.persistentDataPath + "/books.json";
	public static string TaskSaveFilePath = Application.persistentDataPath + "/TaskSaveFiles/";
	public static string GuideSaveFilePath = Application.persistentDataPath + "/GuideSaveFiles/";
	public static string NotificationSaveFile = Application.persistentDataPath + "/notification.json";
	public static string PersonalGalleryImageFilePath = Application.persistentDataPath + "/Gallery/Image/";
	public static string PersonalGalleryImageInfoPath = Application.persistentDataPath + "/Gallery/Info/";
	public static string GoodsListCacheInfoFilePath = Application.persistentDataPath + "/GoodsList/Info/";
	public static string GoodsListCacheIconFilePath = Application.persistentDataPath + "/GoodsList/Icon/";
	public static string AuditionFileTmpPath = Application.persistentDataPath + "/Auditions/";
}
public class ServerEvnType
{
	/// <summary>
	/// As a const, the value is copied into each place that reads it at compile time.
	/// </summary>
	public const ServerEnvionment Type = ServerEnvionment.PRODUCT;
}
