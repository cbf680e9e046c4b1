/*
 * Schedules every HttpRequest and delivers its result to the HttpResponse registered under the
 * same message id, all from Unity's Update. Send puts requests into per-priority queues. Each
 * frame, ProcessRequest starts at most one request and ProcessResponse finishes at most one
 * completed transfer by copying its result into the response. ProcessClear then invokes callbacks
 * for processed responses and drops cancelled or target-less ones. Requests and responses are tied
 * only by MsgId, so the response must already be registered when the request completes; the
 * HttpRequest constructor does this.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// http的管理类
/// </summary>

namespace Mirenor.TalnoDex.Http{
    public sealed class HttpManager : SingletonComponent< HttpManager > {

        /// <summary>
        /// Queues are created on first use for each priority; curRequestMapElementCount counts
        /// entries across all of them, so Update can skip the scan when nothing is queued.
        /// </summary>
        private Dictionary<HttpPriority, List<HttpRequest>> requestMap = new Dictionary<HttpPriority, List<HttpRequest>>();
        private List<HttpResponse> responseList = new List<HttpResponse>();

        /// <summary>
        /// Requests that have been started and are awaiting IsDone.
        /// </summary>
        private List<HttpRequest> processingList = new List<HttpRequest>();  

        private int curRequestMapElementCount = 0;

        private int msgIdBasePoint = 0x1000001;

        /// <summary>
        /// When false, Send drops requests silently, while their responses stay registered.
        /// </summary>
        public bool Enable = true;

        public void Send(HttpRequest request){
            if(!Enable){
                return;
            }
            List<HttpRequest> prioList = null;
            requestMap.TryGetValue(request.Priority, out prioList);
            if(prioList == null){
                prioList = new List<HttpRequest>();
                requestMap.Add(request.Priority, prioList);
            }
            this.curRequestMapElementCount += 1;
            prioList.Add(request);
        }

        public void RegisterRsp(HttpResponse response){
            this.responseList.Add(response);
        }

        private void Update(){   
            // Running ProcessResponse before ProcessClear lets a result filled this frame trigger
            // its callback in the same frame.
            if(this.curRequestMapElementCount > 0){
                this.ProcessRequest();//发送排队中的请求
            } 
            if(this.processingList.Count > 0){
                this.ProcessResponse();//处理已完成的请求
            }
            if(this.responseList.Count > 0){
                this.ProcessClear();//处理回来的数据
            }
        }


        /// <summary>
        /// Recurses from High to Normal to Low until a non-empty queue is found. For example, with
        /// only Low requests queued, one Update starts the first Low request.
        /// </summary>
        private void ProcessRequest(HttpPriority priority = HttpPriority.High){
            List<HttpRequest> prioList = null;
            requestMap.TryGetValue(priority, out prioList);
            if(prioList == null || prioList.Count <= 0 ){
                if(priority == HttpPriority.High){
                    ProcessRequest(HttpPriority.Normal);
                }else if(priority == HttpPriority.Normal){
                    ProcessRequest(HttpPriority.Low);
                }
                return;
            }
            var request = prioList[0];
            prioList.RemoveAt(0);
            this.curRequestMapElementCount -= 1;

            // A cancelled request is dequeued and discarded without being started.
            if(request.CancelTask){              
                return;
            }

            request.RealSend(); 

            this.processingList.Add( request );

        }   

        private void ProcessClear(){
                var delieted = new List<HttpResponse>();
                for(var i = 0; i < this.responseList.Count; ++i){
                    var rsp = this.responseList[i];
                    if(rsp.Target == null){
                        delieted.Add(rsp);
                        continue;
                    }
                    if(rsp.CancelTask){
                        delieted.Add(rsp);
                        continue;	                    
                    }
                    if(rsp.State == HttpStates.Processed){
                        rsp.Complete();
                        delieted.Add(rsp);
                    }
                }
                for (var i = delieted.Count - 1; i >= 0; --i)
                {
                    this.responseList.Remove(delieted[i]);
                }
        }

        private void ProcessResponse(){
            // Every in-flight request updates its timeout flag first. The loop below then handles
            // only the first finished request, and its break avoids iterating after RemoveAt
            // shifts the list.
            foreach (var parser in processingList) {
                parser.CheckTimeOut();
            }      
            for(var i = 0; i < this.processingList.Count; ++i) {
                var reqst = this.processingList[i];
                if(reqst.IsDone()) {
                    this.DealRequest(reqst);
                    this.processingList.RemoveAt(i);
                    // Disposed only after DealRequest has copied the text or bytes into the
                    // response.
                    reqst.Dispose(); 
                    break;
                }
            }
        }

        private void DealRequest(HttpRequest request) {

            var response = this.GetHttpResponse(request.MsgId);
            if(response == null) {
                Debug.LogWarning("Request [" + request.MsgId + "] not match reqonse!");
                return;
            }
            if(response.CancelTask) {
                Debug.Log("Request [" + request.MsgId + "] aready cancel task!");
                return;
            }

            Debug.Log("DealRequest [" + request.MsgId + "] " + request.ErrorMsg() );
            if(response.DataType == HttpDataType.Text) {
                // For text, the response re-derives ErrorMsg from the body in PreParse, so the
                // error passed here is replaced.
                response.SetResultData(request.ErrorMsg(), request.TextResult());
            } else if(response.DataType == HttpDataType.Bytes) {
                response.SetResultData(request.ErrorMsg(), request.BytesResult());
            }
        }

        private HttpResponse GetHttpResponse(int msgId) {
            // Returns the first match; ids do not repeat because GenMsgId only increments.
            for(var i = 0; i < this.responseList.Count; ++i){
                var rsp = this.responseList[i];
                if(rsp.MsgId == msgId){
                    return rsp;
                }
            }            
            return null;
        }
    
        public int GenMsgId(){
            // Pre-increment returns the new value, so the first id issued is 0x1000002.
            return this.msgIdBasePoint += 1;
        }
		
        public void CancelTask(int msgId){
            
            // Removes the response and any in-flight request with this id. A request still waiting
            // in a priority queue stays there and is skipped through its own CancelTask flag.
            for(var i = 0; i < this.responseList.Count; ++i){
                if (responseList[i].MsgId == msgId){
                    responseList.RemoveAt(i);
                    break;
                }
            }
            for(var i = 0; i < this.processingList.Count; ++i){
                if (processingList[i].MsgId == msgId){
                    processingList.RemoveAt(i);
                    break;
                }
            }
            Debug.Log("HttpManager CancelTask "+msgId);
        }
    }  
}
