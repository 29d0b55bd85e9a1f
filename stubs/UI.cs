// Stand-in for Unity's UI package (namespace UnityEngine.UI): only what the scripts in src/ call.
namespace UnityEngine.UI
{
    // The value is kept between minValue and maxValue when it is set.
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;

        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
