/*
 * Holds longs in a fixed-size array set at construction; At and SetAt throw on an index outside
 * it.
 */
namespace GameDefine
{
	/// <summary>
	/// A fixed-size long array.
	/// </summary>
	public class AntiHackLongArray
	{
		private long[] m_arrValue;

		public AntiHackLongArray(int size)
		{
			m_arrValue = new long[size];
		}

		public long At(int index)
		{
			return m_arrValue[index];
		}

		public void SetAt(int index, long value)
		{
			m_arrValue[index] = value;
		}
	}
}
