namespace Mirenor.TalnoDex
{
    /// <summary>
    /// The same singleton base under the name Mirenor.TalnoDex.SingletonComponent that some callers
    /// write; it adds nothing to the global SingletonComponent&lt;T&gt;.
    /// </summary>
    public class SingletonComponent<T> : global::SingletonComponent<T> where T : UnityEngine.MonoBehaviour
    {
    }
}
