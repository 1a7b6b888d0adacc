// Stand-in for TextMeshPro.
using UnityEngine;

namespace TMPro;

public class TMP_Text : Component
{
    public string text;
    public Color faceColor;
}
