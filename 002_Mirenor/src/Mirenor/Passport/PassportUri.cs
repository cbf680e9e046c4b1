/*
 * Builds passport API URLs by joining a base address with fixed endpoint paths. The base is
 * GlobalData.ServerAddress when that is set; otherwise the static Envionment picks the dev, test
 * or production address, production by default. Every getter resolves the base again on each call,
 * so changing either setting affects the next request.
 */
using UnityEngine;

namespace Mirenor.Passport
{
    public class PassportUri
    {
        /*开发环境*/
        private const string passportDevBaseUri = "http://dev-account-api.example";

        /*测试环境*/
        private const string passportTestBaseUri = "http://test-account-api.example";

        /*正式环境*/
        private const string passportProductBaseUri = "https://account-api.example";

        //***********common************//
        private const string passportRegisterUri = "/api/register";

        //取得第三方验证码
        private const string phoneVerificationCodeUri = "/api/sendMsg";

        private const string loginUri = "/api/login";

        //快捷登陆
        private const string safeLoginUri = "/api/safeLogin";
		
        /// <summary>
        /// The verification image path, returned by GetLoginVerficationImageCodeUri.
        /// </summary>
        private const string verficationImageCodeUri = "/api/verification";

        //游客账号登录
        private const string virtualAccountUri = "/api/virtualLogin";

        //忘记密码 验证完成
        private const string changePassport = "/api/forget";

        //修改密码验证旧密码
        private const string changePasswd = "/api/changePasswd";

        private const string avatarImageUrl = "/api/getUserAvatar";

        //官方忘记密码URL
        public const string ForgetPWDURL = @"https://account.example/account/forget?from=mall&callback=http%3A%2F%2Fwww.example%2Flogg_check%3Fredirect%3Dhttp%3A%2F%2Fwww.example";

        //用户协议URL
        public const string ProtocolURL = "https://account.example/statics/docs/eula_cn.html";

        /// <summary>
        /// Public and mutable; read on every getter call rather than cached.
        /// </summary>
        public static ServerEnvionment Envionment = ServerEnvionment.PRODUCT;

        /// <summary>
        /// An unknown Envionment logs and returns null. Concatenating null adds nothing, so
        /// GetLoginUri would then return just "/api/login".
        /// </summary>
        private static string GetPassportBaseUri()
        {
            if (GlobalData.ServerAddress != null)
                return GlobalData.ServerAddress;
            if (Envionment == ServerEnvionment.DEV)
            {
                return passportDevBaseUri;
            }
            else if (Envionment == ServerEnvionment.Test)
            {
                return passportTestBaseUri;
            }
            else if (Envionment == ServerEnvionment.PRODUCT)
            {
                return passportProductBaseUri;
            }
            Debug.Log("ServerEnvionment error!");
            return null;
        }

        public static string GetRegisterUri()
        {
            string uri = GetPassportBaseUri() + passportRegisterUri;
            return uri;
        }

        public static string GetPhoneVerificationCodeUri()
        {
            string uri = GetPassportBaseUri() + phoneVerificationCodeUri;
            return uri;
        }

        public static string GetLoginVerficationImageCodeUri()
        {
            string uri = GetPassportBaseUri() + verficationImageCodeUri;
            return uri;
        }

        public static string GetLoginUri()
        {
            string uri = GetPassportBaseUri() + loginUri;
            return uri;
        }

        public static string GetSafeLoginUri()
        {
            string uri = GetPassportBaseUri() + safeLoginUri;
            return uri;
        }

        //虚拟帐号登录
        public static string GetVirutalAccountUri()
        {
            string uri = GetPassportBaseUri() + virtualAccountUri;
            return uri;
        }

        public static string GetAvatarImageUrl()
        {
            return GetPassportBaseUri() + avatarImageUrl;
        }

        //修改密码资料
        public static string GetModifyPassportUri()
        {
            // Uses the forget path, which serves ModifyPassportRequest's reset by verification
            // code.
            string uri = GetPassportBaseUri() + changePassport;
            return uri;
        }

        //修改密码
        public static string GetChangePassportUri()
        {
            // Uses the change-password path, which serves ChangePassportRequest's old-password
            // check.
            string uri = GetPassportBaseUri() + changePasswd;
            return uri;
        }
    }
}
