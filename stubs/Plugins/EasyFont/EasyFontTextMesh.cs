// Stand-in for the Easy Font plugin's EasyFontTextMesh, 3D mesh text: it keeps its text and colours;
// nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class EasyFontTextMesh : MonoBehaviour
{
    public string Text { get; set; } = "";
    public Color FontColorTop { get; set; } = Color.white;
    public Color FontColorBottom { get; set; } = Color.white;
}
