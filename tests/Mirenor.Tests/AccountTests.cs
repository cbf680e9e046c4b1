using System.Net;
using Mirenor.Passport;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    public class AccountTests
    {
        static string Ask(PassportNetworkDispatcher d, MsgResponseId id, System.Action send)
        {
            string error = null;
            bool answered = false;
            d.AddMsgResponse(id, (err, data) => { error = err; answered = true; });
            send();
            Assert.True(EngineHost.RunUntil(() => answered, 900), id + " not answered");
            d.RemoveMsgResponse(id);
            return error;
        }

        [Fact]
        public void APhoneRegisteredWithItsCodeLogsInThroughPassportAndLogicServer()
        {
            TestEnv.SyncBundles();
            var d = PassportNetworkDispatcher.Instance;
            string phone = "13800000017";
            Assert.True(string.IsNullOrEmpty(Ask(d, MsgResponseId.VERFICATION_CODE, () => d.PhoneVerificationCodeRequest(phone, PhoneVerficationCodeType.REGISTER))));
            string code = LitJson.JsonMapper.ToObject(new WebClient().DownloadString(TestEnv.Server + "/__test/code?mobile=" + phone + "&action=register"))["data"]["code"].ToString();
            Assert.False(string.IsNullOrEmpty(Ask(d, MsgResponseId.REGISTER, () => d.RegisterRequest(phone, "secret1", "000000"))));
            Assert.True(string.IsNullOrEmpty(Ask(d, MsgResponseId.REGISTER, () => d.RegisterRequest(phone, "secret1", code))));

            Assert.False(string.IsNullOrEmpty(Ask(d, MsgResponseId.LOGIN, () => d.Login(phone, "wrong1"))));
            Assert.True(string.IsNullOrEmpty(Ask(d, MsgResponseId.LOGIN, () => d.Login(phone, "secret1"))));
        }
    }
}
