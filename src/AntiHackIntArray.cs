namespace GameDefine
{
	/// <summary>
	/// A fixed-size int array.
	/// </summary>
	public class AntiHackIntArray
	{
		private int[] m_arrValue;

		public AntiHackIntArray(int size)
		{
			m_arrValue = new int[size];
		}

		public int Length
		{
			get { return m_arrValue.Length; }
		}

		public int At(int index)
		{
			return m_arrValue[index];
		}

		public void SetAt(int index, int value)
		{
			m_arrValue[index] = value;
		}

		/// <summary>
		/// Writes the values from slot 0 on.
		/// </summary>
		public void SetAt(int[] values)
		{
			values.CopyTo(m_arrValue, 0);
		}
	}
}
