/*
 * Posts an HttpDataForm with WebClient and exposes completion as an IEnumerator, so a Unity
 * coroutine can yield on it until the upload finishes. The upload starts in the constructor.
 * MoveNext returns true while waiting; afterwards Result holds the parsed JSON reply or a fixed
 * error object.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using LitJson;

namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// 表单数据上传类
    /// </summary>
    public sealed class HttpDataUpLoader : IEnumerator, IDisposable {

        private bool completed;

        public JsonData Result;

        public string ErrorMessage;

        public HttpDataUpLoader(string url, HttpDataForm form) {
            completed = false;
            var client = new WebClient();
            client.UploadDataCompleted += UploadDataCompleted;
            // The Content-Type must carry the form's boundary, or the server cannot split the
            // parts.
            client.Headers.Add("Content-Type", form.Headers);
            client.UploadDataAsync(new Uri(url, UriKind.Absolute), "POST", form.Bodys);
        }

        public void Dispose() {
            Result = null;
        }

        public bool MoveNext() {
            return !completed;
        }

        public void Reset() {
            throw new NotSupportedException();
        }

        public object Current {
            get {
                return Result;
            }
        }

        /// <summary>
        /// Any transport or parse failure yields JSON with error_code -1. completed is set last, so
        /// a waiting coroutine finds Result already filled.
        /// </summary>
        public void UploadDataCompleted(object sender, UploadDataCompletedEventArgs e) {
            if (e.Error == null) {
                try {
                    var text = Encoding.UTF8.GetString(e.Result);
                    Result = JsonMapper.ToObject(text);
                } catch (Exception ex) {
                    ErrorMessage = ex.Message;
                    Result = JsonMapper.ToObject("{\"error\":\"Network error!\",\"error_code\":-1}");
                }
            } else {
                Result = JsonMapper.ToObject("{\"error\":\"Network error!\",\"error_code\":-1}");
            }
            completed = true;
        }
    }
}
