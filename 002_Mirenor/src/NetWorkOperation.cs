using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mirenor.TalnoDex.Http;



public class NetWorkOperation : SingletonComponent<NetWorkOperation>
{


    //发送请求结构体
	private class SendRequestStruct
	{
		public enum eSendType
		{
 
			DOWNLOAD_IMAGE = 1,
		}
		public string _url;
		public eSendType _sendType;
		public Action<eOperation, Texture2D> texturecallback; 
		public SendRequestStruct(string url, eSendType type)
		{
			_url = url;
			_sendType = type;
		}
	}
	public enum eOperation
	{

		ERROR = 0,
		SUCCESS = 1,
	}
	private Queue _queue;

	#region 常量
	public const int CODE_NOT_LOG_IN = 999;
	public const int CODE_RIGHT = 200;

	/// <summary>
	/// Key of the status code in server replies read by HttpResponse.ResultVerify, and in the
	/// timeout body built by HttpRequest.TextResult.
	/// </summary>
	public const string HttpCodeName = "http_code";
	public const string DataName = "data";
	#endregion


	public void LoadClientImage(string url, Action<eOperation, Texture2D> callback)
	{
		// The wrapper checks for a null callback before forwarding, so callers may pass null.
		StartCoroutine(LoadClientImageWithWWW(url, delegate(eOperation result, Texture2D value)
				  {
					 
					  if (callback != null)
					  {
						if(value != null){
							callback(result, value);
						}else{
							callback(result, null);
						}
					  }
				  }));
	}

	#region 加载客户端文件
	/// <summary>
	/// 加载客户端图片
	/// 自己保证结算时机.value为nil
	/// </summary>
	/// <param name="url">URL.</param>
	/// <param name="callback">Callback.</param>
	IEnumerator LoadClientImageWithWWW(string url, Action<eOperation, Texture2D> callback)
	{
		Debug.Log("url = " + url);

		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			// 将下载的数据写入纹理中
			Texture2D src = www.texture;
			// The image is copied into a new RGB24 texture without mipmaps, which drops alpha, and
			// the WWW's own texture is destroyed so only the copy remains.
			Texture2D t2 = new Texture2D(src.width, src.height, TextureFormat.RGB24, false);
			www.LoadImageIntoTexture(t2);
			UnityEngine.Object.Destroy(src);

			if (callback != null)
			{
				callback(eOperation.SUCCESS, t2);
			}
		}
		else
		{
			callback(eOperation.ERROR, null);
		}
		www.Dispose();
		www = null;
	}

	/// <summary>
	/// 加载本地文件夹中的数据
	/// </summary>
	/// <returns>The file.</returns>
	/// <param name="filePath">File path.</param>
	/// <param name="callback">Callback.</param>
	public void LoadFile(string filePath, Action<eOperation, string> callback)
	{
		string newFilePath = "file://" + filePath;
		if (!File.Exists (filePath)) {
			if(callback != null){
				callback(eOperation.ERROR, "文件不存在");
			}
			return;
		}       
		StartCoroutine(LoadClientFileWithWWW(newFilePath, null, (eOperation result, WWW value) =>
			{
				if (callback != null)
				{
					if(value != null){
						// value.text is read inside the callback, while the WWW's using block is
						// still open.
						callback(result, value.text);
					}else{
						callback(result, null);
					}
				}
			}));
	}   



	private int _curLoadImageNums;
	private bool _isOver = true;

	IEnumerator WaitLoadImage(string url, WWWForm form, Action<eOperation, WWW> callback)
	{
		// When a load is already counted, this waits one extra end of frame before counting itself
		// and starting its load.
		if (_curLoadImageNums > 0)
		{
			yield return new WaitForEndOfFrame();
		}

		_curLoadImageNums++;
		yield return new WaitForEndOfFrame();
		StartCoroutine(LoadClientFileWithWWW(url, null, callback));
	}

	IEnumerator LoadClientFileWithWWW(string url, WWWForm form, Action<eOperation, WWW> callback)
	{
		Debug.Log("url = " + url);
		// A form switches the request to POST. The using block disposes the WWW after the callback
		// returns, so callbacks must copy what they need first.
		using (WWW www = form==null? new WWW(url):new WWW(url, form))
		{
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				if (callback != null)
				{
					callback(eOperation.SUCCESS, www);
				}
			}
			else
			{
				Debug.LogError("LoadClientFileWithWWW " + www.error);
				if (callback != null)
				{
					callback(eOperation.ERROR, null);
				}
			}
		}      
	}
	#endregion

}
