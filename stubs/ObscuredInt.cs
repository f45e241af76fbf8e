// Stand-in for the anti-cheat toolkit's ObscuredInt: the toolkit is not rebuilt.
// It holds the value as it is and hides nothing.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		private int m_value;

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt { m_value = value };
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.m_value;
		}
	}
}
