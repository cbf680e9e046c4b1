using UnityEngine;

namespace RalviTor.Core
{
	/// <summary>
	/// MonoBehaviour singleton base of the RalviTor framework; the find-or-create logic is that of
	/// RalviTor.Account.PTSingletonComponent&lt;T&gt;.
	/// </summary>
	public class PTMonoSingleton<T> : RalviTor.Account.PTSingletonComponent<T> where T : MonoBehaviour
	{
	}
}
