// Stand-in for the Unity engine: UI text and buttons, and scene loading.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value = "";
        public Color color = new Color(1, 1, 1);

        public string text
        {
            get => value;
            set
            {
                if (value == this.value)
                    return;
                this.value = value;
                Engine.TextChanged?.Invoke(this);
            }
        }
    }

    public class Button : Component
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Asks for the scene; it loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
