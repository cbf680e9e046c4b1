/*
 * Waits one second after start, then begins loading the "Main" scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class AndroidStart : MonoBehaviour {
	
	IEnumerator Start () {
		yield return new WaitForSeconds(1);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Main");
	}
}
