// Stand-in for the engine's UI text (UnityEngine.UI.Text): it holds the string that the screen
// would draw.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
