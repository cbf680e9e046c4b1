/*
 * Back button handler that destroys the panel's parent object, closing the whole panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ARCodeUIPanel : MonoBehaviour
{
    public void BackBtnEvent ()
    {
        if (this.transform.parent != null)
            Destroy (this.transform.parent.gameObject);
    }
}
