// Stand-in for the Edelweiss cloud system's cloud: it holds the sun it is lit by, the transparency
// of its core and outer particles and its shading colours, which the game's cloudController sets.
// It has no particles, so RecalculateShadingColorFactors has nothing to shade.
// The namespace CloudSystem, which LaufZielPfeilClass imports without using anything from it, is
// declared below: a namespace exists only through a type, so it holds an empty one.
using UnityEngine;

namespace Edelweiss.CloudSystem
{
	public class CS_Cloud : MonoBehaviour
	{
		public Transform Sun;
		public float CoreParticleTransparency = 1f;
		public float NonCoreParticleTransparency = 1f;
		public CS_ShadingColor[] shadingColors = new CS_ShadingColor[2];

		public void RecalculateShadingColorFactors()
		{
		}
	}

	public struct CS_ShadingColor
	{
		public Color color;
	}
}

namespace CloudSystem
{
	class Namensraum
	{
	}
}
