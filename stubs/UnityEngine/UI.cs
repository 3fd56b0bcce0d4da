// Plain stand-in for Unity's UI widgets (UnityEngine.UI): they keep their values; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        float current;
        public float maxValue = 1;
        /// <summary>
        /// Unity clamps to minValue; here the floor is always 0.
        /// </summary>
        public float value { get => current; set => current = Math.Clamp(value, 0, maxValue); }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
