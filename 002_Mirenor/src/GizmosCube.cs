using UnityEngine;

/// <summary>
/// Editor aid marking a box of Size around its object, drawn in color in the scene view (editor
/// only; nothing is drawn at run time).
/// </summary>
public class GizmosCube : MonoBehaviour
{
    public Vector3 Size = Vector3.one;
    public Color color = Color.green;
}
