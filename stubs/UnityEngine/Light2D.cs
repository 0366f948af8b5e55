// Stand-in for the render pipeline's 2D light (UnityEngine.Experimental.Rendering.Universal.Light2D):
// its intensity as data.
namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }
}
