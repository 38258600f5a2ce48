// Stand-in for Unity's UI (namespace UnityEngine.UI) and scene management: only what src/ uses.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float current;

        /// <summary>
        /// Kept between 0 and 1.
        /// </summary>
        public float value
        {
            get { return current; }
            set { current = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }
}

// The scripts import it and call nothing in it.
namespace UnityEngine.SceneManagement
{
}
