/*
 * Fetches the advertisement listing for a user whose passport is cached. When the first entry's
 * image source differs from the one last saved, or no cached file exists, it downloads that image
 * to a fixed file under persistent data. IntroduceRsp keeps the chosen URL in a field so that
 * AdsImageRsp can record it in PlayerPrefs only after the bytes are written. The cache accessors
 * read that same file, which AdvertisementWnd displays.
 */
using Mirenor.TalnoDex.Http;
using UnityEngine;
using System.IO;

using LuaInterface;
using DranoTec;
using Mirenor.Passport;
using Mirenor.TalnoDex;

public class AdvertisementData : Singleton<AdvertisementData>
{
	static readonly string _imagePath = Application.persistentDataPath + "/_advertisement.bin";

	/// <summary>
	/// Set by IntroduceRsp and read later by AdsImageRsp, so it carries the URL between the listing
	/// reply and the image reply.
	/// </summary>
	string _curRspAdsImageUrl;

    public AdvertisementData()
    {
    }

	public void RequestAdsImage()
	{
		if (!PassportDataMgr.Instance.Cached)
		{
			return;
		}
		var response = new HttpResponse(this,IntroduceRsp,HttpDataType.Text);
		var request = new HttpRequest(NetWorkAddress.Instance.IntroduceUrl,response);		
		request.AddUserInfoArguments();
		request.SendRequest();
	}

	void IntroduceRsp(HttpResponse response)
	{
		if (!string.IsNullOrEmpty(response.ErrorMsg))
		{
			return;
		}

		if (response.JsonFormatData["data"].Count > 0)
        {
            _curRspAdsImageUrl = (string)response.JsonFormatData["data"][0]["src"];
			// The default is the fresh URL, so with no saved key the two match and a download
			// happens only when the file is missing.
			string localImageUrl = PlayerPrefs.GetString(PlayerPrefsKeys.GetAdsImageKey(),_curRspAdsImageUrl);
			if (_curRspAdsImageUrl != localImageUrl || !ExistAdsCache())
			{
				//download AdsImage
				var imageResponse = new HttpResponse(this, AdsImageRsp, HttpDataType.Bytes);
				var imageRequest = new HttpRequest(_curRspAdsImageUrl, imageResponse);
				imageRequest.AddUserInfoArguments();
				imageRequest.SendRequest();
			}
			else
			{
				Debug.Log("Dont need to be replace!");
			}
        }
		else
		{
			Debug.Log("AdvertisementData is empty ");
		}
	}

	void AdsImageRsp(HttpResponse response)
	{
		if (string.IsNullOrEmpty(response.ErrorMsg))
		{
			if (File.Exists(_imagePath))
			{
				File.Delete(_imagePath);
			}

			File.WriteAllBytes(_imagePath, response.BytesData);
			// Recorded only after the write returns, so the saved URL always names the bytes on
			// disk.
			PlayerPrefs.SetString(PlayerPrefsKeys.GetAdsImageKey(), _curRspAdsImageUrl);
			PlayerPrefs.Save();
		}
        else
        {
            Debug.LogError("AdvertisementData AdsImageRsp " + response.ErrorMsg);
        }
	}

	public bool ExistAdsCache()
	{
		return File.Exists(_imagePath);
	}

	public byte[] GetAdsImageBinarayData()
	{
		if (ExistAdsCache())
		{
			return File.ReadAllBytes(_imagePath);
		}
		return null;
	}

	public string GetAdsImageUrl()
	{
		if (ExistAdsCache())
		{
            // Returns the file path, not a URL; AdvertisementWnd adds the file scheme itself.
            return _imagePath;
		}
		return null;
	}
}
