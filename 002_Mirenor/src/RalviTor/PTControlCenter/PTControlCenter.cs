using FairyGUI;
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
		/// Restarts the game from its first scene. The running game's pages (hidden, so they drop
		/// their listeners), its UI and the objects it keeps across scene loads go first, so that one
		/// game runs after the restart.
		/// </summary>
		public void RebootGame()
		{
			Debug.Log("[PTControlCenter] RebootGame");
			Mirenor.TalnoDex.PageMgr.Instance.Dispose();
			GRoot.inst.RemoveChildren(0, -1, true);
			foreach (GameObject go in FindObjectsOfType<GameObject>())
			{
				if (go.transform.parent == null && go.GetComponent<StageEngine>() == null)
				{
					Destroy(go);
				}
			}
			SceneManager.LoadScene(0);
		}
	}
}
