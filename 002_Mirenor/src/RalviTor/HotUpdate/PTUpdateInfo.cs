/*
 * Asks the version server which resource set fits the installed app and keeps the answer for later
 * queries. StartUpdateInfo sends a signed GET and parses the JSON reply into appConfig. It then
 * picks the resource entry whose version_res_current equals the app version without dots, and the
 * callback gets HasRes, NoRes or Error. IsAppForceUpdate, HasNewAppVersion, HasCurrentAppRes and
 * GetResUrl return false or null until a parse has succeeded.
 */
using UnityEngine;
using System.Collections;
using System;
using RalviTor.Core;
using System.Collections.Generic;
using RalviTor.AssetBundles;


namespace RalviTor.HotUpdate
{
	public class PTUpdateInfo:MonoBehaviour
	{
		public enum UpdateInfoResult:int
		{
			Error,
			NoRes,
			HasRes
		}

		private string mResVersion;
		ServerResponsData appConfig;
		ResData curAppResConfig;

		Action<UpdateInfoResult,ServerResponsData> updateInfoCallback;
		bool isGetInfoSuccess=false;

		void Start () 
		{
		}
		public void StartUpdateInfo(string url, string gameId, string appSecretKey, Action<UpdateInfoResult,ServerResponsData> callback)
		{
			updateInfoCallback = callback;
			GetUpdateInfo(
				url,gameId,ResVersion,appSecretKey
				
			);
		}
		/// <summary>
		/// App version with the dots removed, then cached, e.g. "1.2.3" becomes "123"; it is used
		/// both in the request and to match resource entries.
		/// </summary>
		private string ResVersion{
			get{
				if(string.IsNullOrEmpty(mResVersion))
				{
					string appVersion=AppVersion();
					mResVersion = appVersion.Replace(".",string.Empty);
				}
				return mResVersion;
			}
		}
		private string AppVersion()
		{
			return PTUniInterface.GetAppVersion();
		}

		/// <summary>
		/// The sign is the MD5 of the query text with the key appended directly, e.g.
		/// MD5("gameid=7&amp;version_res=123" + key); the key itself is not sent.
		/// </summary>
		private void GetUpdateInfo(string mResServerAddress,string gameid,string localversion,string sine)
		{
			string cr=string.Format("gameid={0}&version_res={1}{2}",gameid,localversion,sine);
			string md5=HashHelper.CreateMD5Hash(cr);
			Debug.Log(md5);
			string path=string.Format("{0}?gameid={1}&version_res={2}&sign={3}",mResServerAddress,gameid,localversion,md5);
			Debug.Log("path*****:"+path);
			StartCoroutine(GetTextWWW(path, 10f, GetUpdateInfoCallback));
		}
		
		public bool IsAppForceUpdate()
		{
			if(isGetInfoSuccess==true&&curAppResConfig!=null&&curAppResConfig.force_update==true)
			{
				return true;
			}
			return false;
		}
		
		public bool HasNewAppVersion()
		{
			if(isGetInfoSuccess==true&&appConfig!=null)
			{
				// A negative comparison result is taken to mean the installed version is older
				// than version_latest.
				int com=PTUtils.CompareVersion(AppVersion(),appConfig.version_latest);
				if(com<0)
				{
					return true;
				}
			}
			return false;
		}
		public bool HasCurrentAppRes()
		{
			if(isGetInfoSuccess==true&&curAppResConfig!=null)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Builds server_resource_online/path_resource/version_&lt;ResVersion&gt;, e.g. host, "p"
		/// and "123" give host/p/version_123; PTResUpdate then appends the tag and resconfig.xml.
		/// </summary>
		public string GetResUrl()
		{
			if(isGetInfoSuccess==false||curAppResConfig==null)
			{
				return null;
			}
			else 
			{
				return appConfig.server_resource_online+"/"+curAppResConfig.path_resource+"/version_"+ResVersion;
			}
		}

		
		
		/// <summary>
		/// isGetInfoSuccess follows the parse result, so a failed parse turns the queries off. A
		/// null reply leaves the earlier state as it was.
		/// </summary>
		private void GetUpdateInfoCallback(string resInfo)
		{
			Debug.Log("GetUpdateInfoCallback"+resInfo);
			if(resInfo==null)
			{
				if(updateInfoCallback!=null)
				{
					updateInfoCallback(UpdateInfoResult.Error,null);
				}
			}
			else 
			{
				Debug.Log("resInfo***:"+resInfo);
				appConfig = new ServerResponsData();
				bool res=ParseJson(resInfo);
				isGetInfoSuccess = res;
				if(res==true)
				{
					if(curAppResConfig!=null)
					{
						updateInfoCallback(UpdateInfoResult.HasRes,appConfig);
					}else 
					{
						updateInfoCallback(UpdateInfoResult.NoRes,null);
					}
				}else 
				{
					if(updateInfoCallback!=null)
					{
						updateInfoCallback(UpdateInfoResult.Error,null);
					}
				}
			}
		}

		/// <summary>
		/// Any missing key or wrong type throws, and the catch turns that into a false return,
		/// leaving appConfig partly filled. Every entry is added to resource; if several match
		/// ResVersion, the last one becomes curAppResConfig.
		/// </summary>
		private bool ParseJson(string s)
		{
			try
			{
				MyJson.IJsonNode js =MyJson.Parse(s);
				appConfig.http_code=js.asDict()["http_code"].AsString();
				appConfig.name=js.asDict()["data"].asDict()["name"].AsString();
				appConfig.version_latest=js.asDict()["data"].asDict()["version_latest"].AsString();
				appConfig.ver_res_latest=js.asDict()["data"].asDict()["ver_res_latest"].AsString();
				appConfig.server_resource_online=js.asDict()["data"].asDict()["server_resource_online"].AsString();
				appConfig.server_resource_online_ip=js.asDict()["data"].asDict()["server_resource_online_ip"].AsString();
				appConfig.server_resource_local_ip=js.asDict()["data"].asDict()["server_resource_local_ip"].AsString();

				foreach(MyJson.IJsonNode n in js.asDict()["data"].asDict()["resource"].AsList())
				{
					ResData item=new ResData();
					item.version_res_current=n.asDict()["version_res_current"].AsString();
					item.version_res_next=n.asDict()["version_res_next"].AsString();
					item.path_resource=n.asDict()["path_resource"].AsString();
					item.force_update=n.asDict()["force_update"].AsBool();
					item.status=n.asDict()["status"].AsString();
					item.data_custom=n.asDict()["data_custom"].AsString();
					appConfig.resource.Add(item);
					Debug.Log("*********"+item.version_res_current+"  resversion:"+ResVersion);
					if(item.version_res_current==ResVersion)
					{
						curAppResConfig=item;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}

		}
		
		/// <summary>
		/// Fetches text with a timeout summed from Time.deltaTime and passes null to callback on
		/// error or timeout.
		/// </summary>
		IEnumerator GetTextWWW(string from, float timeout,  Action<string> callback)
		{
			WWW loader = new WWW(from);
			float duration = 0;
			
			while ( ! loader.isDone && duration<timeout)
			{
				duration += Time.deltaTime;
				yield return 0;
			}
			
			if (loader.error != null || duration>=timeout)
			{
				Debug.Log(loader.error);
				if (callback != null)
				{
					callback(null);
				}
			}
			else if (loader.text != null)
			{
				if (callback != null)
				{
					callback(loader.text);
				}
			}
			loader.Dispose();
		}

		
		void Update () 
		{
		}
	}
}
