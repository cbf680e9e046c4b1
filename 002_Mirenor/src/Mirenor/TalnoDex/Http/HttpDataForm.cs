/*
 * Builds a multipart/form-data body by hand. Each added field or file becomes one encoded part,
 * and Bodys joins the parts and appends the closing boundary. Headers holds the Content-Type value
 * that must accompany the body, because it carries the same boundary string; HttpDataUpLoader
 * sends both.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Mirenor.TalnoDex.Http{
    /// <summary>
    ///  客户端HTTP POST表单数据结构
    /// </summary>
    public sealed class HttpDataForm {

        public string Headers;

        /// <summary>
        /// Parts are kept in insertion order; bodysLength tracks their total byte count, so Bodys
        /// can size its array in one allocation.
        /// </summary>
        private readonly List<byte[]> bodys;

        private int bodysLength;

        private readonly string boundary;

        /// <summary>
        /// 构造函数
        /// </summary>
        public HttpDataForm() {
            // The boundary is made from the current time's ticks written in hexadecimal.
            boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");          
            Headers = "multipart/form-data; boundary=" + boundary;
            bodys = new List<byte[]>();
            bodysLength = 0;
        }

        public byte[] Bodys{
            get{
                // The closing delimiter is the boundary with two dashes before and after it; Bodys
                // builds a fresh array on every read.
                var affix = "--" + boundary + "--\r\n";
                var endBytes = Encoding.UTF8.GetBytes(affix);

                var previewSize = 0;
                var result = new byte[bodysLength + endBytes.Length];
                if (bodys != null) {
                    foreach (var item in bodys) {
                        item.CopyTo(result, previewSize);
                        previewSize += item.Length;
                    }
                }            

                endBytes.CopyTo(result, previewSize);
                return result;
            }
        }

        public void AddField(string fieldName, int fieldValue, string contentType = "application/octet-stream"){
            AddField(fieldName, fieldValue.ToString(), contentType);
        }

        /// <summary>
        /// 添加一个基本域到表单数据结构中
        /// </summary>
        public void AddField(string fieldName, string fieldValue, string contentType = "application/octet-stream") {
            // Each part is the boundary line, a disposition header, a blank line, the value and
            // CRLF. For example, uid=5 gives --boundary CRLF Content-Disposition: form-data;
            // name="uid" CRLF CRLF 5 CRLF.
            const string format = "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n";
            var result = string.Format(format, boundary, fieldName, fieldValue);
            UnityEngine.Debug.Log("AddField: " + result);
            var resultBytes = Encoding.UTF8.GetBytes(result);
            bodysLength += resultBytes.Length;
            bodys.Add(resultBytes);
        }

        /// <summary>
        /// 添加一个流域到表单数据结构中
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] fieldData, string fileName, string contentType = "image/png") {
            const string format = "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n";
            var fieldHead = string.Format(format, boundary, fieldName, fileName, contentType);

            var nameBuffer = Encoding.UTF8.GetBytes(fieldHead);
            var buffer = Encoding.UTF8.GetBytes("\r\n");

            // The file bytes go in raw between the UTF-8 header and a trailing CRLF, so binary
            // data is not re-encoded.
            var result = new byte[nameBuffer.Length + fieldData.Length + buffer.Length];
            nameBuffer.CopyTo(result, 0);
            fieldData.CopyTo(result, nameBuffer.Length);
            buffer.CopyTo(result, nameBuffer.Length + fieldData.Length);

            bodysLength += result.Length;
            bodys.Add(result);
        }
    }
}
