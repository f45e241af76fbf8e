using System;

using UnityEngine;

namespace GameDefine
{
	/// <summary>
	/// The player's saved information. The mission and reward states are read back from
	/// PlayerPrefs on first use.
	/// </summary>
	public class Define
	{
		private static Define m_instance;
		public static Define Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new Define();
				}

				return m_instance;
			}
		}

		public static AntiHackIntArray _relicLv		= new AntiHackIntArray(14);
		public static AntiHackIntArray _mission		= Load("Bx", 64);
		public static AntiHackIntArray _rewardState	= Load("Bp", 64);
		public static long _skillLv;

		private static AntiHackIntArray Load(string key, int size)
		{
			AntiHackIntArray arr = new AntiHackIntArray(size);
			string text = PlayerPrefs.GetString(key, "");
			if(text.Length > 0)
			{
				arr.SetAt(StaticCommon.ParseToIntArray(text, ','));
			}

			return arr;
		}

		/// <summary>
		/// Writes the array that key stands for ("Bx" missions, "Bp" rewards) as one comma list.
		/// </summary>
		public void save_information(string key, bool bSend)
		{
			AntiHackIntArray arr;
			switch(key)
			{
				case "Bx":	arr = _mission;		break;
				case "Bp":	arr = _rewardState;	break;
				default:	return;
			}

			string[] arrValue = new string[arr.Length];
			for(int i = 0; i < arr.Length; ++i)
			{
				arrValue[i] = arr.At(i).ToString();
			}

			PlayerPrefs.SetString(key, String.Join(",", arrValue));
			PlayerPrefs.Save();
		}
	}
}
