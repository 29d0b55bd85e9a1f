// Stand-in for the Universal Render Pipeline's 2D light (UnityEngine.Experimental.Rendering.Universal).
// Nothing is lit here: the light keeps its intensity.
namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public float intensity = 1;
    }
}
