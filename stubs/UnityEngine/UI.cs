// Stand-in for Unity's engine: the UI's Text.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
