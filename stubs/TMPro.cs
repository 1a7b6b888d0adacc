// Stand-in for TextMeshPro: only the members that src/ calls.
using UnityEngine;

namespace TMPro;

public class TMP_Text : Component
{
    public string text;
    public Color faceColor;
}
