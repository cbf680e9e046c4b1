using UnityEngine;

/// <summary>
/// MonoBehaviour singleton base of the app. One logic serves every spelling: the find-or-create
/// Instance (FindObjectOfType, else a new GameObject named after T, kept with DontDestroyOnLoad)
/// is RalviTor.Account.PTSingletonComponent&lt;T&gt;, so SingletonComponent&lt;T&gt;.Instance and
/// the other singleton bases of T share one instance.
/// </summary>
public class SingletonComponent<T> : RalviTor.Account.PTSingletonComponent<T> where T : MonoBehaviour
{
}
