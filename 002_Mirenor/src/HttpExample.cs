/*
 * Shows how callers drive the HTTP layer. Each HttpRequest is built with a response object that
 * names the callback and the expected data type, may get user-info fields attached, and is then
 * handed to HttpManager by SendRequest. The manager later invokes the callback from its Update.
 * Text replies arrive parsed by the response subclass that was passed in, and byte replies arrive
 * as raw data in BytesData. On Start only Test runs, which assembles multipart header fragments in
 * memory and logs them as ASCII.
 */
using UnityEngine;

using Mirenor.TalnoDex.Http;
using System.IO;
using System.Text;

public class  HttpExample : MonoBehaviour {



    void Start(){
        Test();

    }

    private void TestReqText(){

        var url = "http://api.example/goods/list?uid=0&token=YOUR_TOKEN&appid=YOUR_APP_ID&device_id=YOUR_DEVICE_ID";

        // Each iteration creates and registers its own response object, so 1050 entries are
        // queued, and HttpManager starts at most one queued request per frame.
        for(var i=0;i<1050;++i){
            var reqirementCheck = new HttpRequest(url, new Mirenor.TalnoDex.Http.MsgParseExample(this, ResponseMsg, HttpDataType.Text));   
            // AddUserInfoArguments adds nothing and returns false when no passport data is cached;
            // its result is ignored here, so the request may go out with only the URL query.
            reqirementCheck.AddUserInfoArguments();                             
            reqirementCheck.SendRequest();

        }
    }

    private void  ResponseMsg(HttpResponse response){
        // The response handed back is the same object given to the HttpRequest constructor, so the
        // cast succeeds when that object was a MsgParseExample.
        var msg = response as MsgParseExample;
        Debug.Log("ResponseMsg "+msg.ProductId);
    }


    private void TestReqData(){
        var url = "http://cdn.example/file/sample.jpg";
        // The Bytes type makes HttpRequest download through HttpDataDownLoader without saving to
        // disk, so the data ends up in BytesData.
        var reqirementCheck = new HttpRequest(url, new HttpResponse(this, DataRspCallback, HttpDataType.Bytes));   
        reqirementCheck.AddUserInfoArguments();                             
        reqirementCheck.SendRequest();
    }

    private void DataRspCallback(HttpResponse response){
        Texture2D texture = new Texture2D(160, 160);
        // When the bytes decode, LoadImage resizes the texture from the 160x160 placeholder to the
        // image's own dimensions.
        texture.LoadImage(response.BytesData);

    }


    private void Test(){
        var fileSepBuf  = Encoding.ASCII.GetBytes("--");
        var endLineBuf  = Encoding.ASCII.GetBytes("\r\n");
        var fileTypeHeadBuf = Encoding.ASCII.GetBytes("Content-Type: ");
        var fileKeyBuf = Encoding.ASCII.GetBytes("Content-disposition: form-data; name=\"");
        var fileEndBuf = Encoding.ASCII.GetBytes("\"");
        var fileManeBuf = Encoding.ASCII.GetBytes("; filename=\"");
        
        using (var imageBoundEncoder = new MemoryStream(1024))
        {
            // Each pass writes CRLF, "--", CRLF, the Content-Type header name, CRLF and the
            // Content-disposition prefix, so three passes repeat that sequence back to back.
            for(int i=0; i<3; ++i){
                imageBoundEncoder.Write(endLineBuf, 0, endLineBuf.Length);
                imageBoundEncoder.Write(fileSepBuf, 0, fileSepBuf.Length);
                imageBoundEncoder.Write(endLineBuf, 0, endLineBuf.Length);
                imageBoundEncoder.Write(fileTypeHeadBuf, 0, fileTypeHeadBuf.Length); 
                imageBoundEncoder.Write(endLineBuf, 0, endLineBuf.Length);
                imageBoundEncoder.Write(fileKeyBuf, 0, fileKeyBuf.Length);
            }
            imageBoundEncoder.Flush();

            Debug.Log("====>>>>>>>>>>>>> "+Encoding.ASCII.GetString(imageBoundEncoder.ToArray()));
        }
    }


 
}
