using UnityEngine;

namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// Mono助手类
    /// </summary>
    public class MonoDownLoader : MonoBehaviour {
   }
}
