using UnityEngine;

namespace RalviTor.DataCollection
{
	/// <summary>
	/// The singleton base as this namespace names it; the logic is that of
	/// RalviTor.Account.PTSingletonComponent&lt;T&gt;.
	/// </summary>
	public class PTSingletonComponent<T> : RalviTor.Account.PTSingletonComponent<T> where T : MonoBehaviour
	{
	}
}
