// Stand-in for the Nuaj sky asset's time class: ms_TimeMultiplier speeds up its clouds, which are
// not drawn here. The namespace Nuaj also holds the project's IMonoBehaviour.
namespace Nuaj
{
	public static class NuajTime
	{
		public static float ms_TimeMultiplier = 1f;
	}
}
