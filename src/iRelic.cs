using GameDefine;

namespace StaticData
{
	/// <summary>
	/// One relic row. Point and Cost hold one entry per level, level 1 in slot 0.
	/// </summary>
	public class iRelic
	{
		public int ID;
		public int PointType;
		public int CostType;
		public AntiHackIntArray Point;
		public AntiHackLongArray Cost;

		public void Create(int maxLv)
		{
			Point = new AntiHackIntArray(maxLv);
			Cost = new AntiHackLongArray(maxLv);
		}

		/// <summary>
		/// Level 0 is a relic not raised yet and gives 0.
		/// </summary>
		public int GetPoint(int lv)
		{
			if(lv <= 0) { return 0; }

			return Point.At(lv - 1);
		}
	}
}
