using RalviTor.Core;
using RalviTor.SDK;
using RalviTor.WeiDu;
using UnityEngine;

namespace RalviTor
{
    /// <summary>
    /// The RalviTor framework object ("ZaltaVio"): placed on a GameObject by the scene, it holds the
    /// framework components, hands the config (Resources RalviTor/config) to each config parser, then
    /// starts each component. PTAssist starts before ZenlaTor: the components ZenlaTor adds read
    /// PTAssist.Instance and ZenlaTorConfig.Instance in their Start.
    /// </summary>
    public class ZaltaVio : MonoBehaviour
    {
        void Awake()
        {
            gameObject.AddComponent<PTGPush>();
            gameObject.AddComponent<ZenlaTorConfig>();
            gameObject.AddComponent<PTAssist>();
            gameObject.AddComponent<ZenlaTor>();
            string config = Resources.Load<TextAsset>("RalviTor/config").text;
            // The config names placeholder addresses; the base-address setting replaces them.
            if (GlobalData.ServerAddress != null)
            {
                config = config.Replace("https://weidu.example", GlobalData.ServerAddress + "/weidu");
            }
            foreach (IConfigParser parser in GetComponents<IConfigParser>())
            {
                parser.LoadConfig(config);
            }
            foreach (IPTComponent component in GetComponents<IPTComponent>())
            {
                component.Init();
            }
        }
    }
}
