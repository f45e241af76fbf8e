/*
 * Checks the values the tables parse from their data: big numbers beyond long, per-level relic and
 * skill lists, reward lookup by stage, skill levels packed into bytes, and the per-step stage
 * formulas, including a comma-decimal culture and a cube past int's range.
 */
using System;
using System.Globalization;

using Xunit;

using GameDefine;
using StaticData;

// The tables and Define hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TableTests
{
	[Fact]
	public void EnemyInfoTable_KeysRowsByIDWithBigHP()
	{
		iEnemyInfo enemy = EnemyInfoTable.Instance.GetInfo[2];

		Assert.Equal(new BigInteger("98765432109876543210987"), enemy.HPPoint);
		Assert.Equal(2.25, enemy.HPQuality);
		Assert.Equal(1.0, enemy.DEFQuality);

		// A comma-decimal locale still reads the table's dot decimals.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			// New instances parse their rows again while de-DE is current, whereas Instance may
			// already hold rows parsed under the earlier culture.
			Assert.Equal(2.25, new EnemyInfoTable().GetInfo[2].HPQuality);
			Assert.Equal(new BigInteger("882750"), new StageInfoTable().GetEnemyHP(250));
		}
		finally
		{
			// Restored in finally so a failed assert doesn't leave de-DE for the tests after it.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void RelicTable_FillsPerLevelPointAndCostFromStatTable()
	{
		// GetInfo is indexed by position: the row in slot 2 has ID 102.
		iRelic relic = RelicTable.Instance.GetInfo[2];

		Assert.Equal(102, relic.ID);
		Assert.Equal(3, relic.PointType);
		Assert.Equal(2, relic.Point.At(1));
		// Slot 2 is level 3, and 20000000000 is above int's range, hence the long array for cost.
		Assert.Equal(20000000000L, relic.Cost.At(2));
	}

	[Fact]
	public void RelicTable_GetPointUsesSavedLevel()
	{
		Define._relicLv.SetAt(0, 2);
		// Saved level 2 reads the second level's point, 20; level 0 gives 0.
		Assert.Equal(20, RelicTable.Instance.GetPoint(0));

		Define._relicLv.SetAt(0, 0);
		Assert.Equal(0, RelicTable.Instance.GetPoint(0));
	}

	[Fact]
	public void RewardTable_GetRewardFindsStageRow()
	{
		iReward data = null;

		Assert.True(RewardTable.Instance.GetReward(30, ref data));
		Assert.Equal((int)iReward.eType.Stone, data.GetRewardType());
		Assert.Equal(new BigInteger("123456789012345678901234"), data.GetRewardCoin());
	}

	[Fact]
	public void RewardTable_GetRewardWithoutRowLeavesData()
	{
		iReward data = new iReward();
		iReward before = data;

		Assert.False(RewardTable.Instance.GetReward(21, ref data));
		// Assert.Same checks that the very same object is left in data, not just an equal one.
		Assert.Same(before, data);
	}

	[Fact]
	public void RewardTable_EnableReceivedMarksClaimed()
	{
		// The slot is reset first because Define._rewardState is static and other tests and
		// earlier runs may have set it.
		Define._rewardState.SetAt(2, 0);
		Assert.False(RewardTable.Instance.isReceived(2));

		RewardTable.Instance.EnableReceived(2);

		Assert.True(RewardTable.Instance.isReceived(2));
	}

	[Fact]
	public void ShopTable_ReadsCostTypeAndCost()
	{
		iShop shop = ShopTable.Instance.GetInfo[1];

		Assert.Equal(2, shop.ID);
		Assert.Equal(1, shop.CostType);
		Assert.Equal(50, (int)shop.Cost);
	}

	[Fact]
	public void SkillTable_ReadsPerLevelLists()
	{
		iSkill skill = SkillTable.Instance.GetInfo[1];

		Assert.Equal(4, (int)skill.MaxLv);
		Assert.Equal(9, skill.Point.At(2));
		Assert.Equal(16, skill.ManaPoint.At(3));
		// 99999999999999999999 is above long's range, so the cost must come back as a BigInteger.
		Assert.Equal(new BigInteger("99999999999999999999"), skill.GetCost(3));
	}

	[Fact]
	public void SkillTable_Detail0ReplacesSkill0AndGetCostClamps()
	{
		iSkill skill = SkillTable.Instance.GetInfo[0];

		Assert.Equal(22, skill.Point.At(1));
		Assert.Equal(8, skill.ManaPoint.At(1));
		Assert.Equal(new BigInteger("350"), skill.GetCost(1));
		Assert.Equal(new BigInteger("800"), skill.GetCost(3));
		// An index below 0 is expected to give the first level's cost, 150.
		Assert.Equal(new BigInteger("150"), skill.GetCost(-1));
	}

	[Fact]
	public void SkillTable_SetLvThenGetLv()
	{
		SkillTable.Instance.SetLv(1, 7);

		Assert.Equal(7, SkillTable.Instance.GetLv(1));
	}

	[Fact]
	public void SkillTable_SetLvChangesOnlyItsByte()
	{
		// One byte per skill: index 0 holds 01, index 1 holds 02, up to index 5 holding 06.
		Define._skillLv = 0x060504030201;

		SkillTable.Instance.SetLv(2, 0xaa);
		// Only bits 16 to 23, the byte of index 2, change; indexes 6 and -1 below must leave the
		// value as it is.
		Assert.Equal(0x060504aa0201L, Define._skillLv);

		SkillTable.Instance.SetLv(6, 9);
		SkillTable.Instance.SetLv(-1, 9);
		Assert.Equal(0x060504aa0201L, Define._skillLv);
	}

	[Fact]
	public void StageInfoTable_GivesStepValues()
	{
		StageInfoTable stages = StageInfoTable.Instance;

		Assert.Equal(new BigInteger("882750"), stages.GetEnemyHP(250));
		Assert.Equal(5884, stages.GetEnemyCoin(250));
		Assert.Equal(885, stages.GetEnemyDef(250));
		// The spawn count is looked up by step like the other values; step 4 gives 5.
		Assert.Equal(5, stages.GetEnemyRegenCount(4));
	}

	[Fact]
	public void StageInfoTable_GetEnemyHPMultiplierBranchesAndLastRow()
	{
		StageInfoTable stages = StageInfoTable.Instance;

		// Row 0, E = 0.5: (970.299 + 4900.5 + 990 + 100) truncated, then halved.
		Assert.Equal(new BigInteger("3480"), stages.GetEnemyHP(99));
		// Row 1, E = 1: 2000 + 10000 + 2000 + 200.
		Assert.Equal(new BigInteger("14200"), stages.GetEnemyHP(100));
		// Row 2, E = 3, and step 1000 past the last row uses it too.
		Assert.Equal(new BigInteger("882750"), stages.GetEnemyHP(250));
		Assert.Equal(new BigInteger("36151500"), stages.GetEnemyHP(1000));
	}

	[Fact]
	public void StageInfoTable_CoinStepIsOneBasedAndSpawnCycles()
	{
		StageInfoTable stages = StageInfoTable.Instance;

		// x = 98 becomes 99 in row 0; x = 99 becomes 100 in row 1.
		Assert.Equal(202, stages.GetEnemyCoin(98));
		Assert.Equal(410, stages.GetEnemyCoin(99));

		// x = 1300 on a row with A = 1: the cube passes int's range.
		StageInfoTable cubic = new StageInfoTable();
		cubic.GetInfo.Add(new iStageInfo { TotalCoin = new double[] { 1, 0, 0, 0, 1 } });
		// Step 1299 becomes x = 1300, and 1300 cubed is 2197000000, above int.MaxValue of
		// 2147483647, so the coin must be computed and returned as a long.
		Assert.Equal(2197000000L, cubic.GetEnemyCoin(1299));

		// Spawn counts repeat every 20 steps: steps 3 and 23 match, and step 19 gives 1 while step
		// 20 gives 2.
		Assert.Equal(stages.GetEnemyRegenCount(3), stages.GetEnemyRegenCount(23));
		Assert.Equal(1, stages.GetEnemyRegenCount(19));
		Assert.Equal(2, stages.GetEnemyRegenCount(20));
	}
}
