// Engine stand-in (time): a fixed step of 1/50 s of game time per frame; time and deltaTime stop at
// timeScale 0, realtimeSinceStartup does not.
namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 0.02f;
		static bool s_First = true;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = Step;
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			if (s_First) { s_First = false; deltaTime = Step * timeScale; return; }
			frameCount++;
			deltaTime = Step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Step;
		}

		internal static void Reset()
		{
			s_First = true; time = 0f; deltaTime = 0f; realtimeSinceStartup = 0f; frameCount = 0;
			timeScale = 1f; fixedDeltaTime = Step;
		}
	}
}
