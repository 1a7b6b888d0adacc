// Stand-in for the Unity engine's UI.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color;
}
