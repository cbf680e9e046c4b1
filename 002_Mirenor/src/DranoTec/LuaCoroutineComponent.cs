using UnityEngine;

namespace DranoTec
{
    /// <summary>
    /// Both Unity messages here have empty bodies, so the component adds no behaviour.
    /// </summary>
    public class LuaCoroutineComponent : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }

}
