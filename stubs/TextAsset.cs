// Stand-in for the Unity engine's TextAsset: the engine is not rebuilt.
namespace UnityEngine
{
	public class TextAsset
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
