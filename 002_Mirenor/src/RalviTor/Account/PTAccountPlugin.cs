/*
 * Wraps an Android account-authorization adapter and keeps the signed-in user's data. InitPlugin
 * stores the app id and, if the Java class is not bound yet, binds it and passes it the context
 * and id; Auth then saves a bool listener and asks the Java side to start authorization. On
 * success the account JSON is fetched from the Java side and parsed into an AccountData with its
 * class list and role, after which the listener gets true. On failure the listener gets false and
 * the account is dropped. The getters read that shared account and return null or a fallback while
 * it is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using RalviTor;

namespace RalviTor.Account
{
	/// <summary>
	/// One class entry of the account, filled from an element of the JSON classes array; resetData
	/// sets all four strings back to null.
	/// </summary>
	public class classStruct
	{
		public string class_id;
		public string class_name;
		public string school_id;
		public string school_name;

		public classStruct(){}

		public void resetData()
		{
			class_id = null;
			class_name = null;
			school_id = null;
			school_name = null;
		}
	};
	
	/// <summary>
	/// Account role; IsAccountStudent treats id "1" as a student.
	/// </summary>
	public class roleStruct
	{
		public string id;
		public string name;
		public roleStruct(){}
		public void resetData()
		{
			id = null;
			name = null;
		}
	};
	
	/// <summary>
	/// Parsed account of the signed-in user. resetData nulls the strings and clears the role and
	/// class list in place rather than replacing them, so references already held to those objects
	/// see the cleared values; gender keeps its old value.
	/// </summary>
	public class AccountData
	{
		/**
		 * 	安全加密盐
		*/
		public string access_salt;
		/**
		 * 	用户token
		*/
		public string token;
		/**
		 * 	用户头像
		*/
		public string avatar;
		/**
		 * 	用户年级班级
		*/
		public List<classStruct> _class;
		/**
		 * 	用户性别
		*/
		public int gender;
		/**
		 * 	用户昵称
		*/
		public string nickname;
		/**
		 * 	用户账号
		*/
		public string username;
		/**
		 * 	用户绑定手机号
		*/
		public string phone;
		/**
		 * 	用户角色
		*/
		public roleStruct role;
		/**
		 * 	学校编号
		*/
		public string sls_no;
		/**
		 * 	班级编号
		*/
		public string sls_class_no;
		/**
		 * 	微信ID
		*/
		public string unionid;
		/**
		 * 	用户ID
		*/
		public string uid ;
		/**
		 * 	刷新token
		*/
		public string refresh_token;
		/**
		 * 	vip等级
		*/
		public string vip_level;
		/**
		 * 	vip等级权限
		*/
		public string vip_auth_attrs;
		/**
		 * 	vip有效期
		*/
		public string vip_validity_term;

		public AccountData(){}

		public void resetData()
		{
			access_salt = null;
			token = null;
			avatar = null;
			nickname = null;
			username = null;
			phone = null;
			sls_no = null;
			sls_class_no = null;
			unionid = null;
			uid = null;
			refresh_token = null;
			vip_level = null;
			vip_auth_attrs = null;
			vip_validity_term = null;

			if(null != role)
				role.resetData();
			if(null != _class)
				_class.Clear();
		}
	};

	/// <summary>
	/// Singleton component bridging to the Java adapter class. InitPlugin must run before Auth,
	/// SetReceiverEnable or GetUserAccountData, since each of them calls through aJC, which
	/// InitEnvironment creates.
	/// </summary>
	public class PTAccountPlugin : PTSingletonComponent<PTAccountPlugin> {
		
		/**
		 * 	应用ID
		 */
		private string m_AppID;

		/**
		 * 	授权Listener
		 */
		private System.Action<bool> m_AuthListener;
		/**
		 * 	用户信息
		 */
		public AccountData userAccount;
		
		private AndroidJavaObject m_AndroidObj = null;
		private AndroidJavaClass aJC = null;
		
		/**
		 * 	配置账号应用初始化
		 */
		public void InitPlugin(string appid)
		{
			m_AppID = appid;
			InitEnvironment();
		}
		
		/**
		 * 	账号授权
		 */
		public void Auth( System.Action<bool> onAuthResult){
			
			// Stored before starting so a later result reaches this listener; a second Auth
			// replaces the earlier listener.
			m_AuthListener = onAuthResult;	
			
			StartAuthProcess ();		
		}
		
		/**
		 * 	授权成功回调
		 */
		public void OnAuthSuccess(string param){			
			
			// Reuses the existing account object when there is one, wiping it first so no field
			// from an earlier login survives.
			if(null == userAccount){
				userAccount = new AccountData();
			}else
			{
				userAccount.resetData();
			}
			
			string resStr = GetUserAccountData();
			
			Debug.Log("账号信息：" + (resStr == null ? "null" : "received"));
			// With no data from the Java side, uid is set to "-1" and the listener is still told
			// true.
			if(resStr!=null){
				// Any failing read or parse is logged; fields assigned before it keep their
				// values, and the listener below is still called with true.
				try{
					JsonData jd = JsonMapper.ToObject(resStr);
					
					userAccount.uid = (jd["uid"]).ToString();
					userAccount.token = (jd["token"]).ToString();
					userAccount.nickname = (jd["nickname"]).ToString();
					string date = (jd["birthday"]).ToString();
					userAccount.avatar = (jd["avatar"]).ToString();
					// The sex value is cast to int, so it has to be a JSON integer.
					userAccount.gender = (int)jd["sex"];
					userAccount.username = (jd["username"]).ToString();
					string device_token = (jd["device_token"]).ToString();
					userAccount.access_salt = (jd["access_salt"]).ToString();
					userAccount.phone = (jd["phone"]).ToString();
					userAccount.unionid = (jd["unionid"]).ToString();
					userAccount.refresh_token = (jd["refresh_token"]).ToString();
					userAccount.vip_level = (jd["vip_level"]).ToString();
					userAccount.vip_auth_attrs = (jd["vip_auth_attrs"]).ToString();
					userAccount.vip_validity_term = (jd["vip_validity_term"]).ToString();
					
					JsonData classes = jd["classes"];
					if(null != classes && classes.IsArray)
					{
						// The list is created on first use, cleared, then rebuilt in JSON order;
						// when classes is not an array it keeps the state resetData left it in.
						if(null == userAccount._class)
							userAccount._class = new List<classStruct>();
						userAccount._class.Clear();
						for(int i=0; i<classes.Count; i++)
						{
							JsonData classJD = classes[i];
							
							classStruct c = new classStruct();
							c.class_id = (classJD["class_id"]).ToString();
							c.class_name = (classJD["class_name"]).ToString();
							c.school_id = (classJD["school_id"]).ToString();
							c.school_name = (classJD["school_name"]).ToString();
							
							userAccount._class.Add(c);
						}											
					}
					
					JsonData roleJD = jd["role"];
					// The role object is created even when the JSON has no role object, leaving id
					// and name null, which IsAccountStudent then logs as an error and treats as a
					// student.
					if(null == userAccount.role)
						userAccount.role = new roleStruct();
					if(null != roleJD && roleJD.IsObject)
					{
						userAccount.role.id = (roleJD["id"]).ToString();
						userAccount.role.name = (roleJD["name"]).ToString();
					}
					
				}catch(System.Exception e)
				{
					Debug.LogError("账号信息解析报错^^^：" + e.ToString());
				}
			}else{
				userAccount.uid = "-1";
			}
			
			if (m_AuthListener != null) {
				m_AuthListener(true);
			}
		}
		/**
		 * 	授权失败回调
		 */
		public void OnAuthFailed(string param)
		{
			// The listener runs before the account is cleared, so it can still read the earlier
			// account during the call.
			if (m_AuthListener != null) {
				m_AuthListener(false);
			}
			userAccount = null;
		}
		
		/**
		 * 	应用返回前台时的回调
		 */
		public void OnApplicationPause(bool pause)
		{
			// Unity calls this with true when the app goes to the background and false when it
			// returns, so the Java receiver is enabled only while the app is paused.
			if(pause)
			{
				SetReceiverEnable(true);
			}else
			{
				SetReceiverEnable(false);
			}
		}
		
		/**
		 * 	账号是否存在
		 */
		public bool isAccountExist()
		{
			if(userAccount == null)
				return false;
			
			return true;
		}
		/**
		 * 	获取账号ID
		 */
		public string GetAccountUID()
		{
			if(userAccount == null)
				return null;
			
			return userAccount.uid;
		}
		
		/**
		 * 	获取账号头像Url地址
		 */
		public string GetAccountHeadImg()
		{
			if(userAccount == null)
				return null;
			
			return userAccount.avatar;
		}
		
		/**
		 * 	获取授权Token
		 */
		public string GetToken()
		{
			if(userAccount == null)
				return null;
			
			return userAccount.token;
		}
		
		/**
		 * 	账号是否为学生
		 */
		public bool IsAccountStudent()
		{
			// Returns true only for role id "1" among present ids, but also returns true whenever
			// the account, role or role id is null, logging an error for the last two.
			Debug.Log("IsAccountStudent111");
			if(null != userAccount)
			{
				Debug.Log("IsAccountStudent222");
				if(null != userAccount.role){
					if(null!=userAccount.role.id){
						return userAccount.role.id.Equals("1");
					}else{
						Debug.LogError("Error:账户角色ID为空!!!!");
					}
				}else{
					Debug.LogError("Error:账户角色信息为空!!!!");
				}
			}
			Debug.Log("IsAccountStudent333");
			return true;
		}
		
		/**
		 * 	获取账号对应的班级
		 */
		private List<classStruct> getAccountClasses()
		{
			if(null == userAccount)
				return null;
			
			return userAccount._class;
		}
		
		/**
		 * 	获取账号学校班级年级ID
		 */
		public string getAllClassesId()
		{
			
			// Builds the ids wrapped in asterisks: classes "11" and "12" give "*11*12*", an empty
			// or null list gives "*", and no account gives null.
			if(null == userAccount)
				return null;
			
			string classesId;
			classesId = "*";
			List<classStruct> cl = getAccountClasses();
			if(null != cl)
			{
				for(int i=0; i<cl.Count; i++)
				{
					classesId += cl[i].class_id + "*";
				}
			}
			
			return classesId;
		}
		
		/**
		 * 	开始授权过程
		 */
		private void StartAuthProcess()
		{
			aJC.CallStatic ("StartAuth");
		}

		private void SetReceiverEnable(bool enable)
		{
			aJC.CallStatic ("SetReceiverEnable",enable);
		}

		public string GetUserAccountData()
		{
			// Returns the account JSON string from the Java side; OnAuthSuccess parses it.
			return aJC.CallStatic<string>("GetAccountData");
		}
		
		/**
		 * 	初始化授权插件运行环境
		 */
		private void InitEnvironment()
		{	
			// Guarded by m_AndroidObj, so a repeated InitPlugin keeps the first binding and does
			// not pass the new app id on; SetContext is called before Init.
			if(null == m_AndroidObj)
			{
				m_AndroidObj = PTAndroidInterface.Instance.GetAndroidJavaObj();
				
				aJC = new AndroidJavaClass ("com.mirenor.ralvitor.account.PTAccountAdapter");
				
				aJC.CallStatic("SetContext",m_AndroidObj);
				
				//初始化授权类
				aJC.CallStatic("Init",m_AppID);
			}
		}
	}
}
