// Stand-in for the Unity engine's Random: the engine is not rebuilt.
namespace UnityEngine
{
	public static class Random
	{
		// min included, max left out
		public static int Range(int min, int max)
		{
			return System.Random.Shared.Next(min, max);
		}
	}
}
