/*
 * Prints what the game scripts read from each table: enemy rows, each relic's per-level point and
 * cost, two stage rewards, shop and skill rows, and the stage values for one step. Between these
 * it changes static saved state (relic 0's level, reward 1's claim, skill levels, mission 3) and
 * prints the result. The step comes from the first argument.
 */
using System;

using GameDefine;
using StaticData;

/// <summary>
/// Does the game scripts' part: asks each table its questions and prints the answers.
/// Usage: dotnet run --project example -- [step]
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// int.Parse throws on an argument that is not a number; with no argument the step is 250,
		// the step the stage tests also check.
		int step = args.Length > 0 ? int.Parse(args[0]) : 250;

		foreach (iEnemyInfo enemy in EnemyInfoTable.Instance.GetInfo.Values)
		{
			Console.WriteLine("enemy " + enemy.ID + ": HP " + enemy.HPPoint + ", HP quality " + enemy.HPQuality + ", DEF quality " + enemy.DEFQuality);
		}

		var relics = RelicTable.Instance.GetInfo;
		foreach (iRelic relic in relics)
		{
			Console.Write("relic " + relic.ID + " (point type " + relic.PointType + ", cost type " + relic.CostType + "):");
			// Cost is read at the same index as Point, and iRelic.Create gives both arrays maxLv
			// slots.
			for (int lv = 1; lv <= relic.Point.Length; ++lv)
			{
				Console.Write(" Lv" + lv + " point " + relic.Point.At(lv - 1) + " cost " + relic.Cost.At(lv - 1) + ";");
			}
			Console.WriteLine();
		}
		// Define._relicLv is static and never written to PlayerPrefs; the relic test expects level
		// 2 of relic 0 to give point 20.
		Define._relicLv.SetAt(0, 2);
		Console.WriteLine("relic 0 at saved level 2: point " + RelicTable.Instance.GetPoint(0));

		// GetReward fills reward through ref only when the stage has a row, so reward is read only
		// when found is true; stage 21 has no row in the reward test.
		iReward reward = null;
		foreach (int stage in new int[] { 20, 21 })
		{
			bool found = RewardTable.Instance.GetReward(stage, ref reward);
			Console.WriteLine("reward of stage " + stage + ": " + (found ? "type " + (iReward.eType)reward.GetRewardType() + ", coin " + reward.GetRewardCoin() : "none"));
		}
		Console.WriteLine("reward 1 claimed before: " + RewardTable.Instance.isReceived(1));
		// The save test expects EnableReceived to also write "Bp" to PlayerPrefs, so on a later
		// run "claimed before" can already print true.
		RewardTable.Instance.EnableReceived(1);
		Console.WriteLine("reward 1 claimed after EnableReceived: " + RewardTable.Instance.isReceived(1));

		foreach (iShop shop in ShopTable.Instance.GetInfo)
		{
			Console.WriteLine("shop " + shop.ID + ": cost type " + shop.CostType + ", cost " + (int)shop.Cost);
		}

		foreach (iSkill skill in SkillTable.Instance.GetInfo)
		{
			Console.Write("skill " + skill.ID + " (max Lv " + (int)skill.MaxLv + ", cooltime " + (int)skill.Cooltime + ", get Lv " + (int)skill.GetLv + "):");
			for (int lv = 1; lv <= skill.MaxLv; ++lv)
			{
				Console.Write(" Lv" + lv + " point " + skill.Point.At(lv - 1) + " cost " + skill.GetCost(lv - 1) + " mana " + skill.ManaPoint.At(lv - 1) + ";");
			}
			// MaxLv is one past the last slot; GetCost is expected to clamp an out-of-range index,
			// as -1 gives the first level's cost in the skill test.
			Console.WriteLine(" GetCost(" + (int)skill.MaxLv + ") " + skill.GetCost(skill.MaxLv));
		}
		// Each skill's level takes one byte of Define._skillLv, index i in bits 8i to 8i+7; from 0
		// this prints 0x703.
		SkillTable.Instance.SetLv(0, 3);
		SkillTable.Instance.SetLv(1, 7);
		Console.WriteLine("skill levels: 0 -> " + SkillTable.Instance.GetLv(0) + ", 1 -> " + SkillTable.Instance.GetLv(1) + " (packed 0x" + Define._skillLv.ToString("x") + ")");

		StageInfoTable stages = StageInfoTable.Instance;
		Console.WriteLine("step " + step + ": enemy HP " + stages.GetEnemyHP(step) + ", coin " + stages.GetEnemyCoin(step) + ", defence " + stages.GetEnemyDef(step) + ", spawn count " + stages.GetEnemyRegenCount(step));

		// Mission 3 uses slot 3 of Define._mission, count in the low 16 bits and state in the high
		// 16; SetCount also writes "Bx" to PlayerPrefs, so the count grows by one each run.
		iMission mission = new iMission { ID = 3 };
		Console.WriteLine("mission 3 saved: state " + mission.GetState() + ", count " + mission.GetCount());
		mission.SetCount(mission.GetCount() + 1);
		mission.SetState(iMission.eState.GetReward);
		Console.WriteLine("mission 3 now: state " + mission.GetState() + ", count " + mission.GetCount());
	}
}
