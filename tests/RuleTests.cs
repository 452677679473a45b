/*
 * Each test drives a level through the Play helpers from empty PlayerPrefs and reset statics, at
 * 30 frames per simulated second, then checks the game state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on.</summary>
public class RuleTests : Play
{
	[Fact]
	public void LevelMenuStartsAtTheHighestUnlockedLevelAtMostTen()
	{
		PlayerPrefs.SetInt("unlockLevel", 12);
		Load(1);
		// An unlock of 12 is expected to show as 10, the menu's cap.
		Assert.Equal(10, Script<LevelMenu>("LevelMenu").counter);
	}

	[Theory]
	[InlineData(2, 8)]
	[InlineData(3, 10)]
	public void EachLevelStopsAtItsEnemyCount(int level, int count)
	{
		Level(level);
		// Waits seven seconds per expected enemy plus a tenth; for level 2 that is 56.1 seconds,
		// or 1683 frames.
		Wait(7 * count + 0.1f);
		Assert.False(Global.attack);
		Assert.Equal(count, All("Enemy(Clone)").Length);
	}

	[Theory]
	[InlineData(1, 0.08f)]
	[InlineData(2, 0.039f)]
	[InlineData(3, 0.10f)]
	[InlineData(7, 0.20f)]
	public void HealthDrainsAtTheLevelsRate(int level, float perFrame)
	{
		Level(level);
		WaitForAttack();
		var health = Script<HealthBar>("Game");
		var before = health.healthBarLength;
		Wait(1);
		// One second is 30 frames, so level 1 should lose 30 × 0.08 = 2.4, compared to two
		// decimals.
		Assert.Equal(30 * perFrame, before - health.healthBarLength, 2);
	}

	[Fact]
	public void NoGameOverOnceNoEnemyIsLeft()
	{
		Level(1);
		WaitForAttack();
		var health = Script<HealthBar>("Game");
		Until(() => health.healthBarLength < 1, 90);
		DestroyEnemies();
		Wait(1);
		Assert.True(Global.isSucess);
		Assert.False(Global.attack);
	}

	[Fact]
	public void NextLevelKeepsLaterLevelsUnlocked()
	{
		PlayerPrefs.SetInt("unlockLevel", 5);
		Level(1);
		Until(() => Global.enemyCounter == 6, 40);
		DestroyEnemies();
		Press(KeyCode.N);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedLevel", 0));
		// Selecting level 2 must not lower the stored unlock of 5.
		Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel", 0));
	}

	[Theory]
	[InlineData(8, false)]
	[InlineData(9, true)]
	public void OnlyLevelNineActivatesTheSecondGenerator(int level, bool active)
	{
		Level(level);
		Assert.Equal(active, Host.scene.Single(o => o.name == "SecondGenerator").activeSelf);
	}

	[Fact]
	public void GuardRestsAfterFifteenShotsAndReloadsAnEmptyMagazine()
	{
		Level(1);
		var guard = Script<EnemyController>("Guard");
		Until(() => guard.currentBulletsInMagazine == 15);
		Wait(1.9f);
		Assert.Equal(15, guard.currentBulletsInMagazine);
		Assert.True(guard.animation.IsPlaying("idle"));
		Until(() => guard.animation.IsPlaying("reload"));
		Assert.Equal(30, guard.currentBulletsInMagazine);
		// The reload to 30 should take 30 from totalBullets.
		Assert.Equal(900000 - 30, guard.totalBullets);
	}
}
