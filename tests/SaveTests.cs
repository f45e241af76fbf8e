/*
 * Checks that iMission keeps state and count in one Define._mission slot without one overwriting
 * the other, and that claiming a reward or setting a mission count writes the matching comma list
 * to PlayerPrefs.
 */
using System;

using UnityEngine;
using Xunit;

using GameDefine;
using StaticData;

public class SaveTests
{
	[Fact]
	public void iMission_SetCountAndSetStateThenRead()
	{
		iMission mission = new iMission { ID = 5 };
		Define._mission.SetAt(5, 0);

		mission.SetCount(12);
		mission.SetState(iMission.eState.Complete);

		Assert.Equal(iMission.eState.Complete, mission.GetState());
		Assert.Equal(12, mission.GetCount());
	}

	[Fact]
	public void iMission_SetStateKeepsCountAndSetCountKeepsState()
	{
		iMission mission = new iMission { ID = 6 };
		// 0x00020005 holds state 2 in the high 16 bits and count 5 in the low 16; after
		// SetState(GetReward) and SetCount(9) the slot must be 0x00010009, so GetReward is stored
		// as 1.
		Define._mission.SetAt(6, 0x00020005);

		mission.SetState(iMission.eState.GetReward);
		Assert.Equal(5, mission.GetCount());

		mission.SetCount(9);
		Assert.Equal(iMission.eState.GetReward, mission.GetState());
		Assert.Equal(0x00010009, Define._mission.At(6));
	}

	[Fact]
	public void SaveInformation_KeepsRewardAndMissionInPlayerPrefs()
	{
		// Clears what an earlier run saved.
		PlayerPrefs.SetString("Bp", "");
		PlayerPrefs.SetString("Bx", "");
		Define._mission.SetAt(7, 0);

		RewardTable.Instance.EnableReceived(4);
		new iMission { ID = 7 }.SetCount(0x0003);

		string[] rewards = PlayerPrefs.GetString("Bp", "").Split(',');
		string[] missions = PlayerPrefs.GetString("Bx", "").Split(',');

		Assert.Equal(Define._rewardState.At(4).ToString(), rewards[4]);
		// Only a value from 1 to 99 counts as the claimed mark, not just any nonzero one.
		Assert.InRange(int.Parse(rewards[4]), 1, 99);
		Assert.Equal(Define._mission.At(7).ToString(), missions[7]);
		// Only the low 16 bits are the count; the high half holds the mission state.
		Assert.Equal(3, int.Parse(missions[7]) & 0xffff);
	}
}
