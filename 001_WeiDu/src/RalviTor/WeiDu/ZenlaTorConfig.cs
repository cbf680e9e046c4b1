/*
 * Parses an XML config string into the endpoint, id, key and switch fields that the other WeiDu
 * components read through Instance. Each section (gpush, wdinfopusher, playinfo, wdinfo) is read
 * by attribute name. For the last three, the default attribute names a child element whose url
 * attribute becomes the URL. Instance throws until LoadConfig has run once.
 */
using System.Xml;
using UnityEngine;

namespace RalviTor.WeiDu
{
    /// <summary>
    /// 纬度中各种各样的　配置属性类
    /// </summary>
    public class ZenlaTorConfig : MonoBehaviour, IConfigParser
    {
        /// <summary>
        /// The first object to call LoadConfig becomes the instance; later calls on other objects
        /// fill their own fields but don't replace it.
        /// </summary>
        private static ZenlaTorConfig m_instance;

        /// <summary>
        /// 推送组件使用的主题ID
        /// </summary>
        internal int gpushThemeId = 0;

        /// <summary>
        /// 数据统计 服务器
        /// </summary>
        internal string wdInfoPusher_url = "";

        /// <summary>
        /// 数据统计，统一分配的gameId
        /// </summary>
        internal string wdInfoPusher_gameId = "";

        /// <summary>
        /// 数据统计，上传数据  签名所用的key
        /// </summary>
        internal string wdInfoPusher_signKey = "";

        /// <summary>
        /// 服务控制 游戏时间的　服务器
        /// </summary>
        internal string playinfo_url = "";

        /// <summary>
        /// 服务控制游戏时间的服务　是否启用
        /// </summary>
        internal bool playinfo_enable = true;

        /// <summary>
        /// 获取提示信息的　服务器
        /// </summary>
        internal string wdInfo_url = "";


        public static ZenlaTorConfig Instance {
            get {
                if(m_instance == null)
                {
                    throw new UnityException("配置文件尚未读取成功");
                }
                return m_instance;
            }
        }

        public void LoadConfig(string content)
        {
            if(m_instance == null)
            {
                m_instance = this;
            }
           
            Debug.Log(" ---- LOAD WEIUDU CONFIG START  -----");
            XmlDocument xml_doc = new XmlDocument();
            // With a null resolver the parser does not fetch external resources the XML refers to.
            xml_doc.XmlResolver = null;
            xml_doc.LoadXml(content);

           
            XmlNode myWeiduNotice = xml_doc.SelectSingleNode("config/gpush");
            // A missing element or attribute, or a non-integer value, throws here and stops
            // LoadConfig; fields parsed earlier keep their new values.
            gpushThemeId= int.Parse(myWeiduNotice.Attributes["controlThemeId"].Value);

            LoadWDInfoPusher(xml_doc);
            LoadPlayInfo(xml_doc);

            //******服务器信息 begin  ******
            XmlNode urlInfoNode = xml_doc.SelectSingleNode("config/wdinfo");
            // The default attribute is used as a child path, so with default set to "release" the
            // url attribute of the child element release is used.
            wdInfo_url = urlInfoNode.SelectSingleNode(urlInfoNode.Attributes["default"].Value).Attributes["url"].Value;

            //*******服务器信息和重发信息 END  *******
            Debug.Log(" ---- LOAD WEIUDU CONFIG FINISH  -----");
            xml_doc = null;
        }


        private void LoadPlayInfo(XmlDocument xmlDoc)
        {
            XmlNode playInfoNode = xmlDoc.SelectSingleNode("config/playinfo");
            // bool.Parse accepts only "true" or "false", in any letter case; anything else throws.
            playinfo_enable = bool.Parse(playInfoNode.Attributes["enable"].Value);
            string env = playInfoNode.Attributes["default"].Value;
            playinfo_url = playInfoNode.SelectSingleNode(env).Attributes["url"].Value;
        }

        private void LoadWDInfoPusher(XmlDocument xmlDoc)
        {
            XmlNode weiduInfoPusher = xmlDoc.SelectSingleNode("config/wdinfopusher");
            wdInfoPusher_gameId = weiduInfoPusher.Attributes["gameid"].Value;
            wdInfoPusher_signKey = weiduInfoPusher.Attributes["signkey"].Value;
            string env = weiduInfoPusher.Attributes["default"].Value;
            wdInfoPusher_url = weiduInfoPusher.SelectSingleNode(env).Attributes["url"].Value;
        }
    }
}
