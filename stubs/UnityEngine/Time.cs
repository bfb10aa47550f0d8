// Stand-in for UnityEngine.Time (Unity engine): simulated time of Engine's fixed 1/60 s frames.
namespace UnityEngine
{
	public static class Time
	{
		const double FrameSeconds = 1.0 / 60.0;
		static float scale = 1f;
		internal static int frame;
		internal static double now, unscaled;

		public static float deltaTime { get { return (float)(FrameSeconds * scale); } }
		public static float timeScale { get { return scale; } set { scale = value; } }
		public static float realtimeSinceStartup { get { return (float)unscaled; } }

		internal static void Advance()
		{
			frame++;
			now += FrameSeconds * scale;
			unscaled += FrameSeconds;
		}

		internal static void Reset()
		{
			frame = 0;
			now = unscaled = 0;
			scale = 1f;
		}
	}
}
