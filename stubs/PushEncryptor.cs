// Stand-in for the game's resource decryptor, which is not rebuilt: it decodes nothing
// and hands the text on unchanged, so the shipped tables are plain XML.
namespace GameDefine
{
	public static class PushEncryptor
	{
		public static string Decrypt(string text)
		{
			return text;
		}
	}
}
