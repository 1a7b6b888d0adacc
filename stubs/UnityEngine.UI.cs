// Stand-in for the Unity engine's UI: only the members that src/ calls.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color;
}
