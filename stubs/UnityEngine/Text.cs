// Stand-in for the Unity engine: UI text, held plainly.

namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;
}
