// A plain stand-in for Unity's UI, not Unity.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    /// <summary>
    /// Empty here, unlike Unity's Button, which has onClick.
    /// </summary>
    public class Button : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
}
