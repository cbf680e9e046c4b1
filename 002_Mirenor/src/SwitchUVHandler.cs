/*
 * Sets the image material's _Switch to 0 when the screen's width-to-height ratio matches
 * isHorizontal, and to 1 otherwise. It re-checks in each LateUpdate and writes only when the ratio
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchUVHandler : MonoBehaviour {

    public Image image;
    public bool isHorizontal = true;

    Material _material;
    float curScreenRatio;

    void OnEnable()
    {
        if (image == null)
        {
            image = this.GetComponent<Image>();
        }
        _material = image.material;
        curScreenRatio = (float)Screen.width / Screen.height;
        UpdateMaterial();
    }

    void LateUpdate()
    {
        float screenRatio = (float)Screen.width / Screen.height;
        if (!Mathf.Approximately(screenRatio, curScreenRatio))
        {
            curScreenRatio = screenRatio;
            UpdateMaterial();
        }
    }
    void UpdateMaterial()
    {
        // A ratio of exactly 1 matches neither side and gives 1; a 1920×1080 screen (about 1.78)
        // with isHorizontal gives 0.
        if ((curScreenRatio > 1 && isHorizontal) ||
            (curScreenRatio < 1 && !isHorizontal))
        {
            _material.SetFloat("_Switch", 0);
        }
        else
        {
            _material.SetFloat("_Switch", 1);

        }
    }
}
