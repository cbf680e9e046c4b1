/*
 * Applies a texture or a status float to every material on a serialized list of renderers, setting
 * the "_UseUVTex" texture or the "_Status" float. Callers use ChangeTexture to swap the texture
 * and ChangeTextureTag to set the status value.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelTextureController : MonoBehaviour {

    [SerializeField]
    private List<Renderer> _modelRenders = new List<Renderer>();

    public void ChangeTexture(Texture texture)
    {
        for (int i = 0; i < _modelRenders.Count; i++)
        {
            // Reading Renderer.materials gives per-renderer material instances, so changes affect
            // only this object and not the shared material assets.
            Material[] mats = _modelRenders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                mats[j].SetTexture("_UseUVTex", texture);
            }
        }
    }

    /// <summary>
    /// When no value is passed, the status is set to 1.
    /// </summary>
    public void ChangeTextureTag(float tag = 1)
    {
        for (int i = 0; i < _modelRenders.Count; i++)
        {
            Material[] mats = _modelRenders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                mats[j].SetFloat("_Status", tag);
            }
        }
    }

    void OnDestroy()
    {
    }  
}
