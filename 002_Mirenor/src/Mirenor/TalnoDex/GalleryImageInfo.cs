/*
 * Serializable data records for gallery images. GalleryImageInfo describes an image kept on the
 * device, with its creation time split into separate integer fields, its type and its upload and
 * like state; ClientGalleryImageInfos wraps an array of them. GalleryNetworkInfo is one page of
 * server results made of GalleryNetworkImageInfo entries, and GalleryUploadReturnInfo carries the
 * id returned after an upload.
 */
using UnityEngine;
using System;

namespace Mirenor.TalnoDex
{
	[Serializable]
	public class ClientGalleryImageInfos
	{
		public GalleryImageInfo[] list;
	}

	[Serializable]
	public class GalleryImageInfo
	{
		public enum ImageType {
			NORMAL,
			DEFAULT,
			AR_CARD,
			CARD_USED,
		}

		public int createYear;
		public int createMonth;
		public int createDay;
		public int createHour;
		public int createMinute;
		public int createSecond;
		public int thumbsUpNums;
		public string imageName;
		public string bookName;
		public string fileSha1;
		public int bookID;
		public int roleID;
		/// <summary>
		/// Constructors that do not set it leave NORMAL, the enum's zero value.
		/// </summary>
		public ImageType _imageType;
		public bool isUpload;
		public bool hasThumbsUp;
		/// <summary>
		/// Set for uploaded images; the card panel reads its nickname when isUpload is true.
		/// </summary>
		public GalleryNetworkImageInfo networkInfo;

		//普通图片构造函数
		public GalleryImageInfo(string name, int rID, int bID, string bName, bool upload,int thumbsUpSums,bool isThumbsUp) {
			var time = new DateTime();
			// The time is read once, so every field below comes from the same instant.
			time = DateTime.Now;
			createYear = time.Year;
			createMonth = time.Month;
			createDay = time.Day;
			createHour = time.Hour;
			createMinute = time.Minute;
			createSecond = time.Second;
			imageName = name;
			roleID = rID;
			bookID = bID;
			bookName = bName;
			isUpload = upload;
			thumbsUpNums = thumbsUpSums;
			hasThumbsUp = isThumbsUp;
		}

		//AR角色卡图片构造函数
		public GalleryImageInfo(int roleId, int bookId, string bName, bool upload,int thumbsUpSums,bool isThumbsUp) {
			var time = new DateTime();
			time = DateTime.Now;
			createYear = time.Year;
			createMonth = time.Month;
			createDay = time.Day;
			createHour = time.Hour;
			createMinute = time.Minute;
			createSecond = time.Second;
			int millisecond = time.Millisecond;
			// The parts are joined without padding; for example, hour 9, minute 5, second 3 and
			// millisecond 42 contribute "95342".
			imageName = "UV" + createYear + createMonth + createDay + createHour + createMinute + createSecond + millisecond + ".jpg";
			Debug.Log("GalleryImageInfo imageName = " + imageName);
			roleID = roleId;
			bookID = bookId;
			bookName = bName;
			isUpload = upload;
			thumbsUpNums = thumbsUpSums;
			hasThumbsUp = isThumbsUp;
		}

		//默认图片构造函数
		public GalleryImageInfo(int roleId, int bookId, string name, ImageType type) {
			imageName = name;
			roleID = roleId;
			bookID = bookId;
			_imageType = type;
		}
	}

	[Serializable]
	public class GalleryNetworkInfo
	{
		public int total_count;
		public int offset;
		public int page_size;
		/// <summary>
		/// The offset to request for the following page of results.
		/// </summary>
		public int next_offset;
		public GalleryNetworkImageInfo[] list;
	}

	[Serializable]
	public class GalleryNetworkImageInfo
	{
		public int id;
		public int uid;
		public string nickname;
		public int book_id;
		public int role_id;
		public string src;
		public int thumbs_up;
		public int report;

		public bool has_thumbs_up;
		public bool has_report;

		public string imageName {
			get {
				// Returns the text after the last '/', so "a/b/c.jpg" gives "c.jpg". With no
				// slash, LastIndexOf returns -1, so the whole string comes back.
				return src.Substring(src.LastIndexOf('/') + 1);
			}
		}
	}

	[Serializable]
	public class GalleryUploadReturnInfo
	{
		public int gallery_id;
	}
}
