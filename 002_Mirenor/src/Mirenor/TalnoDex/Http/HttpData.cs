/*
 * Holds the request and response halves of an HTTP exchange that HttpManager drives. An
 * HttpRequest shares a generated message id with its response and registers that response with the
 * manager. SendRequest only queues the request; the manager later calls RealSend, polls
 * CheckTimeOut and IsDone, and passes ErrorMsg plus TextResult or BytesResult to the response with
 * the matching id. For text, the response first turns the body into JSON and maps the server code
 * to a localized message, then the virtual Parse lets subclasses read fields. Complete finally
 * invokes the caller's callback and clears the target, so the manager can drop the response.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using LitJson;

using Mirenor.Passport;

namespace Mirenor.TalnoDex.Http{
    public sealed class HttpRequest{
        /// <summary>
        /// Selects the queue HttpManager places this request in; High is drained before Normal, and
        /// Normal before Low.
        /// </summary>
        public HttpPriority Priority { get; private set; }       

        public int MsgId {get;private set; }

        /// <summary>
        /// Set only by Abort; HttpManager discards a queued request with this flag when it reaches
        /// the head of its queue.
        /// </summary>
        public bool CancelTask {get; private set; }
        private WWW clientWWW;
        private WWWForm clientWWWForm;
        //下载
        private HttpDataDownLoader downloader;

        private string requestUri;

        /// <summary>
        /// Milliseconds, compared with Environment.TickCount differences in CheckTimeOut and passed
        /// to the downloader for byte requests.
        /// </summary>
        private int timeoutPeriod;

        private HttpDataType dataType;

        /// <summary>
        /// String and integer POST fields are kept in separate maps until RealSendTextRequest
        /// copies them into the WWWForm; Dictionary.Add throws on a repeated key.
        /// </summary>
        private Dictionary<string, string> postStringArguments = new Dictionary<string, string>();

        private Dictionary<string, int> postIntegerArguments = new Dictionary<string, int>();

        /// <summary>
        /// TickCount captured in RealSend; CheckTimeOut measures elapsed time from here.
        /// </summary>
        private int sendTime;

        /// <summary>
        /// Set only by CheckTimeOut and read only on the text path, in IsDone and TextResult.
        /// </summary>
        private bool isTimeOut;

        /// <summary>
        /// 发送地址,回调
        /// </summary>
        public HttpRequest(string uri, HttpResponse response, HttpPriority priority = HttpPriority.Normal) :this(uri, response,60000, priority){}     


        /// <summary>
        /// 发送地址,回调
        /// </summary>
        public HttpRequest(string uri, HttpResponse response, int timeout, HttpPriority priority = HttpPriority.Normal){   

            // The shorter constructor forwards here with 60000 ms. The response's DataType is read
            // without a null check.
            this.requestUri  = uri;
            this.Priority    = priority;           
            this.dataType   = response.DataType;

            // The id is the only link between this request and its response, because HttpManager
            // looks responses up by MsgId rather than holding a reference.
            var msgId        = HttpManager.Instance.GenMsgId();
            this.MsgId       = msgId;
            response.MsgId   = msgId;
            this.CancelTask =  false;
            this.isTimeOut = false;
            this.timeoutPeriod = timeout;
            HttpManager.Instance.RegisterRsp(response);
        }


        /// <summary>
        /// 添加post的数据
        /// </summary>
        public void AddField(string key, string value) {
            postStringArguments.Add(key, value);
        }

        public void AddField(string key, int value) {
            postIntegerArguments.Add(key, value);
        }

        public void AddForm(WWWForm form) {
            // The given form is kept, and the queued fields are appended to it at send time, so
            // any fields already in it are sent too.
            this.clientWWWForm = form;
        }

        /// <summary>
        /// 发送请求，具体操作在HttpManager中
        /// </summary>
        public void SendRequest(){ 
            // When HttpManager.Enable is false the request is dropped here; otherwise it waits
            // until a later Update dequeues it.
            HttpManager.Instance.Send(this);
        }

        /// <summary>
        ///  由HttpManager调用
        /// </summary>
        internal void RealSend(){

            // Any type other than Bytes or Text starts no transfer, so IsDone can then only become
            // true through the timeout flag.
            if(this.dataType == HttpDataType.Bytes){
                RealSendByteRequest();
            }else if(this.dataType == HttpDataType.Text){
                RealSendTextRequest();
            }
            // Recorded after the transfer has started, so the timeout counts from the actual send.
            this.sendTime = System.Environment.TickCount;            
        }

        private void RealSendByteRequest(){
            // Passing false keeps the downloaded bytes in memory in Result, so no file path is
            // needed.
            this.downloader = new HttpDataDownLoader(requestUri, this.timeoutPeriod, false);
        }

        private void RealSendTextRequest(){
            // A WWW built with a form is sent as POST.
            if(clientWWWForm == null) {
                clientWWWForm = new WWWForm();
            }

            foreach(var item in this.postStringArguments){
                clientWWWForm.AddField(item.Key, item.Value);
            }   
            foreach (var item in postIntegerArguments) {
                clientWWWForm.AddField(item.Key, item.Value);
            }
            this.clientWWW = new WWW(requestUri, clientWWWForm);
        }

        /// <summary>
        /// 通过该接口来判断是否需要处理结果
        /// </summary>
        public bool IsDone() {
            if(this.dataType == HttpDataType.Text){             
                // Text requests finish when the WWW completes or the timeout period has passed.
                return isTimeOut || (clientWWW != null && clientWWW.isDone);
            }else if(dataType == HttpDataType.Bytes){  
                // Byte requests ignore isTimeOut; the downloader applies its own stall timeout and
                // sets IsDone itself.
                if(downloader != null){
                    return downloader.IsDone;
                }
                return false;
            }
            // Reached only for a data type other than Text or Bytes.
            Debug.LogError("HttpRequest data type error!");
            return isTimeOut;
            
        }

        internal void CheckTimeOut(){
            var curTime = System.Environment.TickCount;
            // Example: sent at TickCount 1000 with the default 60000 ms, the flag turns true once
            // TickCount passes 61000.
            this.isTimeOut = curTime - sendTime > timeoutPeriod;
        }

        public string ErrorMsg() {
            if(dataType == HttpDataType.Bytes){
                return downloader == null ? string.Empty: downloader.ErrorMsg;

            }else{
                return clientWWW == null ? string.Empty: clientWWW.error;
            }
        }

        public string TextResult() {
            // On timeout a JSON body carrying the timeout error code is returned instead of WWW
            // text, so HttpResponse verification maps it to the timeout message just like a server
            // reply.
            if(this.isTimeOut){
                 return "{\""+ NetWorkOperation.HttpCodeName + "\":"+((int)ErrorCode.HtttpTimeOut)+"}";
            }
            return clientWWW.text;
        }

        public byte[] BytesResult() {
            // Result is null unless the download succeeded in memory, because the downloader fills
            // it only in that case.
            return this.downloader.Result;
        }
        public void Dispose() {
            // HttpManager calls this right after DealRequest has copied the result into the
            // response.
            if(this.clientWWW != null){
                this.clientWWW.Dispose();
            }
            if(this.downloader != null){
                this.downloader.Dispose();
            }
        }

        public void Abort() {
            // The order matters. The flag stops a still-queued request from being sent, the
            // manager call removes the registered response and any in-flight entry, and Dispose
            // stops the transfer.
            this.CancelTask = true;
            HttpManager.Instance.CancelTask(this.MsgId);
            this.Dispose();
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        public bool AddUserInfoArguments(){

            // Returns false without adding anything when no login data is cached, so callers can
            // tell whether the request carries credentials.
            if(!PassportDataMgr.Instance.Cached){
                return false;
            }
            AddField("uid", PassportDataMgr.Instance.Data.UId);
            AddField("token", PassportDataMgr.Instance.Data.Token);
            AddField("appid",8014);
            AddField("device_id", GetDeviceId());
            return true;
        }

        public static string GetDeviceId(){
            // The id is read from the game singleton and logged on every call.
            Debug.Log("GetDeviceId: "+RalviTor.Core.PTMonoSingleton<RalviTor.PTUGame>.Instance.mirenorUniqueDeviceId);
            return RalviTor.Core.PTMonoSingleton<RalviTor.PTUGame>.Instance.mirenorUniqueDeviceId;
        }

    }

    /// <summary>
    /// 消息响应
    /// </summary>
    public class HttpResponse {

        /// <summary>
        /// Invoked from Complete, and only while the response is not cancelled and still has a
        /// target.
        /// </summary>
        private Action<HttpResponse> rspCallback;

        public string ErrorMsg;
        /// <summary>
        /// Raw body set by the text overload of SetResultData; ResultVerify parses it, and Complete
        /// clears it on error.
        /// </summary>
        protected string textData;  //原始数据

        public int MsgId;  

        /// <summary>
        /// Server code read from the JSON body in ResultVerify; it stays zero until then.
        /// </summary>
        private int errorCode;    
        /// <summary>
        /// Static, so it is shared by every response; ExistPanelCache checks whether the current
        /// errorCode is in it.
        /// </summary>
        private static List<int> tipsPanelCache = new List<int>();  //缓存信息结果  

        public bool IsTimeOut {get; private set;}


	    /// <summary>
	    /// HttpManager drops any registered response whose Target is null, and Complete clears it
	    /// after the callback.
	    /// </summary>
	    public object Target{ get; private set;}


        /// <summary>
        /// Moves from Initial to Processed in SetResultData, then to Closed in Complete;
        /// HttpManager calls Complete only on Processed responses.
        /// </summary>
        public HttpStates State{ get; private set;}


        public HttpDataType DataType{ get; private set;}


        /// <summary>
        /// When set, the manager drops the response without a callback, and DealRequest does not
        /// fill it.
        /// </summary>
        public bool CancelTask { get; set;}


        public HttpResponse(object target, Action<HttpResponse> callback, HttpDataType type = HttpDataType.Text) {    
			this.Target = target;
            this.rspCallback = callback;
            DataType = type;
            CancelTask = false;
			State = HttpStates.Initial;
        }

        public byte[] BytesData {get;private set;}      //解析结果
        public JsonData JsonFormatData{ get; private set;}

       

        private bool ExistPanelCache() {
            // Linear scan over the shared list, matching the errorCode from the last verification.
            for(int i = 0; i < tipsPanelCache.Count; ++i) {
                if(tipsPanelCache[i] == this.errorCode) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据消息模板解析消息，会先调用本类型Parse方法
        /// </summary>
		public virtual void Parse() {
        }

        /// <summary>处理消息
        /// 预先解析数据
        /// </summary>
        private void PreParse() {
            // ResultVerify overwrites ErrorMsg, so the request's transport error is replaced by
            // the verification message. JsonFormatData is null whenever the body is empty, fails
            // to parse, or lacks the code field.
            JsonData jsonData  = null;
            this.ErrorMsg = this.ResultVerify(out jsonData);
            this.JsonFormatData = jsonData;
        }


        /// <summary>
        /// 传输过来的数据解析
        /// </summary>
        /// <param name="error">错误描述.</param>
        /// <param name="data">返回的结果.</param>
        public void SetResultData(string error, string data) {
            this.ErrorMsg = error;
            textData = data;
            // PreParse must run before Parse because subclasses read JsonFormatData and ErrorMsg.
            // Setting Processed last tells the manager to call Complete on its next Update.
            this.PreParse();
            this.Parse();
            this.State = HttpStates.Processed;
        }

        /// <summary>
        /// 下载文件的时候调用该函数
        /// </summary>
        /// <param name="error">错误描述.</param>
        /// <param name="data">返回的结果.</param>
        public void SetResultData(string error, byte[] data) {
            this.ErrorMsg = error;
            // Byte results skip JSON verification, so ErrorMsg stays whatever the downloader
            // reported.
            this.BytesData = data;
            this.State = HttpStates.Processed;
        }


        /// <summary>
        ///　完成
        /// </summary>
        public void Complete() {
            State = HttpStates.Closed;//1.0防止接收数据后再次改为正在处理状态
            if(!this.CancelTask && Target != null) {
                // Both data fields are cleared before the callback, so callbacks see null data
                // whenever ErrorMsg is non-empty.
                if(!string.IsNullOrEmpty(this.ErrorMsg)){
                    this.BytesData = null;
                    this.textData = null;
                }
                if (this.rspCallback != null) {
                    this.rspCallback(this);
                }
            }
            // Clearing Target lets the manager drop the response, and a second Complete call then
            // skips the callback.
            Target = null;
        }

        /// <summary>
        /// 验证服务器返回的数据是否符合预期格式
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        /// <returns>信息.</returns>
        public string ResultVerify(out JsonData jsonData) {
			// Returns an empty string only when the body parses and its code maps to RequestOk.
			// For example, a body of {"data":[]} has no http_code key, so it yields ADDRESS_ERROR
			// and a null jsonData.
			var str = string.Empty;
            if(string.IsNullOrEmpty(this.textData)) {
                str = LocalLanguage.MAYBE_NET_LOST;
                jsonData = null;
                return str;
            } else {
                PTDebug.Log(">>>>>>>>>>>>>>>> "+ this.textData);
            }
            try {
                // Any exception from LitJson is reported as an address error instead of
                // propagating.
                jsonData = JsonMapper.ToObject(this.textData);
            } catch(System.Exception) {
                jsonData = null;
                str = LocalLanguage.ADDRESS_ERROR;
                return str;
            }
            if(jsonData != null) {
                if(!jsonData.ContainsKey(NetWorkOperation.HttpCodeName)) {
                    str = LocalLanguage.ADDRESS_ERROR;
                    jsonData = null;
                    return str;
                }
                // The explicit cast requires the code to be a JSON integer.
                this.errorCode = (int)jsonData[NetWorkOperation.HttpCodeName];
                str = this.VerifyErrorCode(this.errorCode);
            } else {
                str = LocalLanguage.SERVER_DATA_ERROR;
            }
            return str;
        }

        /// <summary>
        /// 验证错误码
        /// </summary>
        /// <returns>The error code.</returns>
        /// <param name="httpcode">Httpcode.</param>
        private string   VerifyErrorCode(int httpcode) {
            var str = string.Empty;
            switch((ErrorCode)httpcode) {
            case ErrorCode.RequestOk:
                break;
            case ErrorCode.HtttpTimeOut:
                    str = LocalLanguage.NETWORK_TIME_OUT;
                break;
            case ErrorCode.ArgumentsInvalid:
                str = LocalLanguage.ARGUMENTS_ERROR;//10001 必选参数错误
                break;
            case ErrorCode.OperatorDataNotFound:
                str = LocalLanguage.SOURCE_NOT_FOUND;//10002 资源不存在
                break;
            case ErrorCode.OperatorOutOfRange:
                str = LocalLanguage.SOURCE_NOT_ENOUGHT;//10003
                break;
            case ErrorCode.OperatorInvalid:
                str = LocalLanguage.OPERATOR_NOT_CORRECT;//40001  操作不符合预期
                break;
            case ErrorCode.OperatorPermissionDeny:
                str = LocalLanguage.NO_PERMISSION;//40002  没有权限
                break;
            case ErrorCode.OperatorRepeat:
                str = LocalLanguage.REPEATE_OPERATOR;//40003  重复操作
                break;
            case ErrorCode.ResultInvalid:
                str = LocalLanguage.OPERATOR_FAILED;//50001  操作失败
                break;
            case ErrorCode.VerifyFailed:
                str = LocalLanguage.VERIFY_FAILED;//50002  验证证书失败
                break;
            case ErrorCode.PayFailed:
                str = LocalLanguage.PAY_FAILED;//90001  支付失败
                break;
            case ErrorCode.CreateProductFailed:
                str = LocalLanguage.CREATE_PRODUCT_FAILED;//90002  创建产品失败
                break;
            case ErrorCode.LogInExpired:
                // Besides returning the overdue message, this clears cached login data and opens
                // the login panel while the reply is still being parsed.
                ReLogin();//登录或状态过期
                str = LocalLanguage.LOGIN_OVERDUE;
                       
                break;
            default:
                // Any code not listed, including unknown server codes, is treated as a possible
                // lost connection.
                str = LocalLanguage.MAYBE_NET_LOST;
                break;
            }
            return str;
        }


        /// <summary>
        /// 重新登录
        /// </summary>
        public void   ReLogin() {           
            // Once the cache is cleared, AddUserInfoArguments returns false until passport data is
            // cached again.
            PassportDataMgr.Instance.CleanCache();
            PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);    
        }
    }


    //解析数据
    public class BookListParser : HttpResponse {

        /// <summary>
        /// Stays null until a Parse with no error.
        /// </summary>
        public List<int> ownedBookIdList;

        public BookListParser(object target, Action<HttpResponse> callback, HttpDataType type) : base(target, callback, type) {
        }

        public override void Parse() {

            base.Parse();
            if(string.IsNullOrEmpty(this.ErrorMsg)) {
                // Expects data to be a JSON array of objects, each with an integer id; for
                // example, ids 3 and 7 in that array give the list [3, 7].
                var data = JsonFormatData[NetWorkOperation.DataName];
                var dataCount = data.Count;
                this.ownedBookIdList = new List<int>();
                for(int i = 0; i < dataCount; ++i) {

                    ownedBookIdList.Add((int)data[i]["id"]);
                }
                return;
            }


        }
    }

    //取消订单
    public class CancelOrderParser : HttpResponse {

        public CancelOrderParser(object target, Action<HttpResponse> callback, HttpDataType type) : base(target, callback, type) {
        }

        public string OrderId { get; private set;}

        public override void Parse() {
             base.Parse();
            if(string.IsNullOrEmpty(this.ErrorMsg)) {
                // Uses the literal key "data", which has the same value as
                // NetWorkOperation.DataName.
                var data = this.JsonFormatData["data"];
                this.OrderId = (string)data["order_id"];
                return;
            }
        }
    }


     
    //解析文件点读文件数据
    public class FileUriMsgParser : HttpResponse {

        public string BaseUri { get; private set;}
        public string Source { get; private set;}
        public string FileName { get; private set;}
        public int Time { get; private set;}
        public string ProductId;
        public int GoodsId;
        public int BookId;
        public FileUriMsgParser(UnityEngine.Object target, Action<HttpResponse> callback, HttpDataType type) : base(target, callback, type) {
        }

        public override void Parse() {
            base.Parse();
            UnityEngine.Debug.Log(textData);
            // data may be an array, in which case only element 0 is read, or a single object; both
            // forms use the same baseLink, source, music and time keys.
            if(string.IsNullOrEmpty(this.ErrorMsg)) {
                //判断Data

                if(JsonFormatData[NetWorkOperation.DataName].IsArray){
                    //解析数组
                    this.BaseUri = (string)JsonFormatData[NetWorkOperation.DataName][0]["baseLink"];
                    this.Source = (string)JsonFormatData[NetWorkOperation.DataName][0]["source"];
                    this.FileName = (string)JsonFormatData[NetWorkOperation.DataName][0]["music"];
                    this.Time = (int)JsonFormatData[NetWorkOperation.DataName][0]["time"];
                }else{
                    //解析链接
                    this.BaseUri = (string)JsonFormatData[NetWorkOperation.DataName]["baseLink"];
                    this.Source = (string)JsonFormatData[NetWorkOperation.DataName]["source"];
                    this.FileName = (string)JsonFormatData[NetWorkOperation.DataName]["music"];
                    this.Time = (int)JsonFormatData[NetWorkOperation.DataName]["time"];
                }
                return;
            }else{
                UnityEngine.Debug.Log("FileUriMsgParser parser error!");
            }     
        }
    }



}
