/*
 * Defines the shapes JsonUtility reads: the notification response with its HTTP code and message
 * array, and each message's id, title, description, image, link and content.
 */
using System;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class NotificationResponse
    {
        public int http_code;
        public NotificationMsg[] data;
    }

    [Serializable]
    public class NotificationMsg
    {
        public int id;
        public string title;
        public string describe;  //描述
        public string img_src;   //图片地址
        public string content_url;     //详情地址
        public string content;  
    }
}
