namespace GameDefine
{
	/// <summary>
	/// A whole number of any size, backed by the framework's BigInteger.
	/// </summary>
	public struct BigInteger
	{
		private System.Numerics.BigInteger m_value;

		public BigInteger(string value)
		{
			m_value = System.Numerics.BigInteger.Parse(value);
		}

		public static implicit operator BigInteger(long value)
		{
			return new BigInteger { m_value = value };
		}

		public static BigInteger Multiply(BigInteger left, BigInteger right)
		{
			return new BigInteger { m_value = left.m_value * right.m_value };
		}

		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
