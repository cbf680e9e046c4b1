// Stand-in for Unity Standard Assets' EdgeDetection image effect: a camera component with no
// rendering; the code only holds a reference to it.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class EdgeDetection : MonoBehaviour
    {
    }
}
