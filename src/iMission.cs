/*
 * Holds a mission's definition and keeps its progress in Define._mission at index ID. State is
 * packed into the upper 16 bits and count into the lower 16. Each setter keeps the other half and
 * saves under the key shown.
 */
using System;

using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

using GameDefine;

namespace StaticData
{
	public class iMission
	{
		public enum eState
		{
			Going			= 0,
			GetReward		= 1,
			Complete		= 2,
		}
		
		
		public int ID;
		public int Type;
		public ObscuredInt Count;
		public ObscuredInt Reward;
		
		public eState GetState()
		{
			int state = (int)((Define._mission.At(ID) & 0xffff0000L) >> 16);
			
			return (eState)state;	
		}
		
		public void SetState(eState state)
		{
			int slot	= Define._mission.At(ID);
			// Example: slot 0x00010005 set to Complete becomes 0x00020005.
			Define._mission.SetAt(ID, (slot & 0xffff) | ((int)state << 16));

			// Save
			Define.Instance.save_information("Bx", false);
		}
		
		public int GetCount()
		{
			return Define._mission.At(ID) & 0xffff;		
		}
		
		public void SetCount(int cnt)
		{
			int slot = Define._mission.At(ID);
			Define._mission.SetAt(ID, (int)((slot & 0xffff0000L) | cnt));

			// Save
			Define.Instance.save_information("Bx", false);
		}		
		
	}
}
