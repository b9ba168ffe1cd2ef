// Stand-in for Unity's Standard Assets image effect Bloom: a camera effect with nothing to draw here.
namespace UnityStandardAssets.ImageEffects
{
	public class Bloom : UnityEngine.MonoBehaviour { }
}
