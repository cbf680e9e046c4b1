using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// 文件二进制数据下载类
    /// </summary>
    public sealed  class HttpDataDownLoader  {

        public bool IsDone { get; private set; }

        public bool IsTimeOut { get; private set; }
    
        public bool Success { get; private set;}

        public float Progress { get; private set;}

        public string ErrorMsg { get; private set;}

        public string SavePath {get;private set;}


        /// <summary>
        /// Milliseconds; the constructor overwrites it, and DownloadVideo converts it to seconds.
        /// </summary>
        private float timeOut = 10000;

        private WWW downloadOperation;
        private   GameObject downloader;

        private MonoDownLoader downloader_mono;
        private bool CancelTaskWaiting;        

        private string dataTmpPath;

        /// <summary>
        /// Filled only by a successful download that is not saved to disk.
        /// </summary>
        public byte[] Result;

        private bool saveToLocal;

        public HttpDataDownLoader(string uri, int timeout, bool save, string filepath = null){
            this.downloader = CreateDownloaderNodes();
            this.downloader_mono = downloader.AddComponent<MonoDownLoader>();
            this.ErrorMsg = string.Empty;
            this.Success = false;
            this.IsDone  = false;
            this.IsTimeOut = false;  
            this.timeOut = timeout;
            this.CancelTaskWaiting = false;
            this.SavePath = filepath;
            this.dataTmpPath = filepath+"_"+Time.time;
            // The coroutine runs on the helper component, so destroying the host GameObject also
            // ends it.
            downloader_mono.StartCoroutine(this.DownloadVideo(uri, filepath, save)); 
        }

        public void Dispose(){
            this.CancelTaskWaiting = true;
            if(null != downloader_mono){
                downloader_mono.StopAllCoroutines();
            }
            if(null != downloader){
                GameObject.Destroy(downloader);
            }
            if(downloadOperation != null){
                this.downloadOperation.Dispose();
            }
        }


        public IEnumerator DownloadVideo(string url, string localPath, bool save) {      
            this.downloadOperation = new WWW(url);
            float timer = 0;
            float wwwTimeOut = this.timeOut / 1000.0f;
            // The timer resets whenever progress changes, so the timeout measures a stall rather
            // than total time. With 60000 ms, a transfer that keeps advancing never times out,
            // while one stuck at the same progress for just over 60 s of frame time stops.
            while (!this.downloadOperation.isDone  && !CancelTaskWaiting && !IsTimeOut) {
                if(this.Progress != downloadOperation.progress){
                    this.Progress = downloadOperation.progress;
                    timer = 0;
                }else{
                    timer += Time.deltaTime;
                    if(timer - wwwTimeOut > 0){
                        this.IsTimeOut = true;
                    }
                }

                yield return null;
            }
            if(downloadOperation.error != null || IsTimeOut){                
                this.ErrorMsg = downloadOperation.error;
            }else{
                this.Success = true;
                if (save) {
                    var dataBytes = this.downloadOperation.bytes;
                    try {
                        // A write failure clears Success and stores the exception message, but
                        // IsDone is still set below.
                        File.WriteAllBytes(localPath, dataBytes);
                    } catch (Exception e) {
                        this.Success = false;
                        this.ErrorMsg = e.Message;
                    }
                } else {
                    var dataLength = downloadOperation.bytes.Length;                    
                    this.Result = new byte[dataLength];
                    // The bytes are copied out before the WWW is disposed below, so Result stays
                    // valid afterwards.
                    Array.Copy(downloadOperation.bytes, this.Result, dataLength);
                }
            }
            this.IsDone = true;
            downloadOperation.Dispose();

        }


        private GameObject CreateDownloaderNodes()
        {
            var parent = GameObject.Find("DownloaderNodesRoot");
            if (parent == null)
            {
                // The root is created once and found by name on later calls, so every downloader
                // node shares it.
                parent = new GameObject();
                parent.name = "DownloaderNodesRoot";
            }
            var nodeNode = new GameObject();
            nodeNode.transform.SetParent( parent.transform );
            return nodeNode;
        }   


        //测试取消
        public void CancelTask(){ 
            this.CancelTaskWaiting = true;
            downloader_mono.StopAllCoroutines();
            GameObject.Destroy(downloader);
            this.IsDone = true;
            this.Success = false;            
            this.downloadOperation.Dispose();
        }

    }
}
