using UnityEngine;
using UnityEngine.SceneManagement;

namespace RalviTor.PTControlCenter
{
	/// <summary>
	/// Control centre of the RalviTor framework.
	/// </summary>
	public class PTControlCenter : PTSingletonComponent<PTControlCenter>
	{
		/// <summary>
		/// Restarts the game from its first scene.
		/// </summary>
		public void RebootGame()
		{
			Debug.Log("[PTControlCenter] RebootGame");
			SceneManager.LoadScene(0);
		}
	}
}
