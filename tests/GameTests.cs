/*
 * Tests the game end to end: each test loads a scene or a level, drives it with clicks, key
 * presses and waits, then checks the drawn screen, the log, the active objects and the
 * preferences. Engine state lives in statics (Host, Time, PlayerPrefs, the game's Global), so each
 * check sees whatever the earlier steps of the same test left behind. xUnit runs the tests of one
 * class one after another, not in parallel. In these assertions the main menu is scene 0, the
 * level menu is scene 1, and level N plays in scene N + 1.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the game does, through the example's scenes.</summary>
public class GameTests : Play
{
	[Fact]
	public void MainMenuPlaysOpensStoreAndAsksBeforeQuitting()
	{
		Load(0);
		// Loading the menu requests an interstitial, which the ad stub logs instead of showing.
		Assert.True(Logged("StartApp: show ad (no ad here)"));
		Click("more games");
		Assert.Contains(Host.log, l => l.StartsWith("Opening https://play.google.com/store/apps/developer"));
		// Escape brings up the quit question, which hides play, and back dismisses it, which hides
		// quit again.
		Press(KeyCode.Escape);
		Assert.False(Shows("play"));
		Click("back");
		Assert.False(Shows("quit"));
		Press(KeyCode.Escape);
		Click("quit");
		Assert.True(Host.quit);
		Load(0);
		Click("play");
		Assert.Equal(1, Host.loadedLevel);
	}

	[Fact]
	public void AdEventsReachTheMainMenu()
	{
		Load(0);
		// The MobileCore stub answers each request with a not-ready event sent through the menu
		// object, so these lines prove the events arrive and get logged.
		Assert.True(Logged("INTERSTITIAL event: AD_UNIT_NOT_READY"));
		Assert.True(Logged("OnConfirmation, CallbackEvent.INTERSTITIAL_NOT_READY"));
		var menu = Script<FirstSceneScript>("Menu");
		menu.sendDtmWithButtonClickTrigger();
		menu.loadStickeezWithAppStartTrigger();
		Assert.True(Logged("DTM event: AD_UNIT_NOT_READY"));
		Assert.True(Logged("STICKEEZ event: AD_UNIT_NOT_READY"));
	}

	[Fact]
	public void LevelMenuBrowsesUnlockedAndLockedLevelsAndPlays()
	{
		// With levels up to 3 unlocked, the menu opens on level 3, while level 4 shows locked with
		// no play button. Play on level 3 stores 3 and loads scene 4.
		PlayerPrefs.SetInt("unlockLevel", 3);
		Load(1);
		Assert.True(Shows("Gamelevel3"));
		Click("next");
		Assert.True(Shows("GameLevel4") && Shows("LevelLocked") && !Shows("play"));
		Assert.True(Script<AudioSource>("LevelMenu").isPlaying);
		Click("previous");
		Assert.False(Shows("LevelLocked"));
		Click("play");
		Assert.Equal(3, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.Equal(4, Host.loadedLevel);
		Load(1);
		Click("back");
		Assert.Equal(0, Host.loadedLevel);
		Load(1);
		Press(KeyCode.Escape);
		Assert.Equal(0, Host.loadedLevel);
	}

	[Fact]
	public void LevelShowsKillsScoreAndHealth()
	{
		Level(1);
		// Level 1 starts at 0 kills of 12, and the full health bar is 200 wide.
		Assert.Contains(Host.screen, d => d.name == "text" && d.text == "0/12");
		Assert.True(Shows("kills") && Shows("score"));
		Assert.Equal(200, Host.screen.Single(d => d.name == "bar").rect.width);
	}

	[Fact]
	public void PauseResumesRestartsAndLeaves()
	{
		Level(2);
		Press(KeyCode.Escape);
		Assert.True(Global.isPause && Shows("buttonPause"));
		// Pausing hides the gun and resuming shows it again, and two presses of Escape pause and
		// then unpause.
		Assert.Empty(All("Gun2"));
		Click("resume");
		Assert.False(Global.isPause);
		Assert.Single(All("Gun2"));
		Press(KeyCode.Escape);
		Press(KeyCode.Escape);
		Assert.False(Global.isPause);
		Press(KeyCode.Escape);
		Click("restart");
		Assert.Equal(3, Host.loadedLevel);
		Press(KeyCode.Escape);
		Click("main menu");
		Assert.Equal(0, Host.loadedLevel);
	}

	[Fact]
	public void EnemiesSpawnEverySevenSecondsUntilTheLevelsCount()
	{
		Level(1);
		Assert.Single(All("Enemy(Clone)"));
		Assert.Equal("skb1", RenderSettings.skybox.name);
		Wait(7.1f);
		// Spawns come every 7 seconds: one at once, and a second by 7.1 s. By 47.1 s seven spawn
		// times (0, 7, …, 42) have passed, so a count of 6 shows that the level's limit holds.
		Assert.Equal(2, All("Enemy(Clone)").Length);
		Wait(40);
		Assert.Equal(6, All("Enemy(Clone)").Length);
	}

	[Fact]
	public void EnemyWalksItsRouteToThePlayer()
	{
		Level(1);
		var enemy = All("Enemy(Clone)").Single();
		// Distances are measured to Vector3.forward * 2, and a smaller distance after 2 s shows
		// the enemy has moved toward it.
		var start = Vector3.Distance(enemy.transform.position, Vector3.forward * 2);
		Wait(2);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("walk1") || enemy.GetComponent<Animation>().IsPlaying("walk2"));
		Assert.True(Vector3.Distance(enemy.transform.position, Vector3.forward * 2) < start);
	}

	[Fact]
	public void EnemyReachingThePlayerAttacks()
	{
		Level(1);
		var enemy = All("Enemy(Clone)").Single();
		WaitForAttack();
		// Reaching the player turns the patrol script off and starts attack1, and one frame later
		// the kill-screen effect shows and Gun1 is hidden.
		Assert.False(enemy.GetComponent<PatrolBehavior>().enabled);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("attack1"));
		Assert.True(Logged("attack"));
		Host.Frame();
		Assert.True(Shows("kill-screen-effect"));
		Assert.Empty(All("Gun1"));
	}

	[Fact]
	public void UnderAttackHealthDrainsWithSoundsAndEnemyFire()
	{
		Level(1);
		WaitForAttack();
		Wait(1);
		// A bar narrower than 200 shows that health has drained under attack.
		Assert.True(Host.screen.Single(d => d.name == "bar").rect.width < 200);
		Assert.True(Script<AudioSource>("FireSound").isPlaying);
		Assert.True(Script<AudioSource>("EnergySound").isPlaying);
		Assert.Single(All("GuardFire"));
	}

	[Theory]
	[InlineData(2, 4)]
	[InlineData(3, 12)]
	public void ParachutistsDropOnLevelsTwoAndThreeAndLoseTheirParachutes(int level, int count)
	{
		Level(level);
		WaitForAttack();
		Wait(4.1f);
		Assert.True(Global.perachute);
		Assert.Equal(count, Host.Active().Count(o => o.name.StartsWith("Parachutist")));
		Wait(4);
		Assert.Equal(12 - count, Host.scene.Count(o => o.name.StartsWith("Parachute") && !o.name.StartsWith("Parachutist")));
		Assert.Null(GameObject.Find("Parachutist1").GetComponent<RemoveParachot>());
	}

	[Fact]
	public void BombsFallUnderAttackOnLevelTwo()
	{
		Level(2);
		WaitForAttack();
		var before = All("Explosion(Clone)").Length;
		Wait(3.1f);
		Assert.True(All("Explosion(Clone)").Length - before >= 2);
	}

	[Fact]
	public void GameOverWhenHealthIsGone()
	{
		Level(4);
		WaitForAttack();
		Wait(34);
		// On level 4 health runs out within 34 s of the attack. Resume clears the game-over state
		// and brings the gun back, and the attack comes again within 40 s.
		Assert.True(Global.attack && Shows("gameOverBg"));
		Assert.True(Logged("StartApp: show ad (no ad here)"));
		Click("resume");
		Assert.False(Global.attack);
		Assert.Single(All("Gun4"));
		Until(() => Global.attack, 40);
		Click("restart");
		Assert.Equal(5, Host.loadedLevel);
	}

	[Fact]
	public void ClearedLevelUnlocksTheNextOneForTheNextRun()
	{
		Level(1);
		WaitForAttack();
		DestroyEnemies();
		Assert.False(Shows("buttonCleared"));
		// Destroying the enemies before all 6 have spawned does not clear the level, but
		// destroying them after the sixth spawns shows the cleared button.
		Until(() => Global.enemyCounter == 6);
		DestroyEnemies();
		Assert.True(Shows("buttonCleared"));
		Press(KeyCode.N);
		Assert.Equal(1, Host.loadedLevel);
		// Host.Reset makes PlayerPrefs read its file again, so the level menu opens on level 2
		// from what clearing level 1 stored.
		Host.Reset();
		Load(1);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.True(Shows("Gamelevel2") && Shows("play"));
	}

	[Fact]
	public void LevelShowsItsGunOnly()
	{
		Level(3);
		Assert.Equal(new[] { "Gun3" }, Host.Active().Select(o => o.name).Where(n => n.StartsWith("Gun")));
	}

	[Fact]
	public void GuardRunsUpAndFiresAtThePlayer()
	{
		Level(1);
		var guard = Script<EnemyController>("Guard");
		Wait(2);
		Assert.True(guard.animation.IsPlaying("run"));
		Wait(1.5f);
		// The guard runs by 2 s and fires by 3.5 s, spending magazine rounds, and pausing with
		// Escape returns it to idle.
		Assert.True(guard.animation.IsPlaying("fire"));
		Assert.NotEmpty(All("Bullet(Clone)"));
		Assert.True(guard.currentBulletsInMagazine < 30);
		Press(KeyCode.Escape);
		Assert.True(guard.animation.IsPlaying("idle"));
	}

	[Fact]
	public void BombBlastsEveryFiveSecondsWithSound()
	{
		Level(1);
		Assert.Single(All("Explosion(Clone)"));
		Assert.True(Script<AudioSource>("BombSound").isPlaying);
		Wait(5.1f);
		// One blast at load and one more by 5.1 s mean a blast every 5 seconds.
		Assert.Equal(2, All("Explosion(Clone)").Length);
	}

	[Fact]
	public void MusicPlaysOnlyWhenMusicIsOn()
	{
		Level(1);
		Wait(8);
		Assert.True(Script<AudioSource>("Music").isPlaying);
		// The preferences file holds key=value text, so writing MusicOn=False and resetting makes
		// the next run read music as off.
		File.WriteAllText(PlayerPrefs.path, "MusicOn=False");
		Host.Reset();
		Level(1);
		Wait(60);
		Assert.False(Script<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void RadarTurnsAndGunSelectionDrawsItsBackground()
	{
		Level(1);
		Wait(1);
		// After one second of game time the radar's yaw is about 10 degrees, and the 9 to 11 range
		// allows for rounding.
		Assert.InRange(GameObject.Find("Radar").transform.eulerAngles.y, 9, 11);
		Host.Load(Host.scenes.FindIndex(s => s.name == "guns"));
		Host.Frame();
		// The guns scene's background fills the whole 800 by 480 stub screen.
		Assert.Equal(new Rect(0, 0, 800, 480), Host.screen.Single(d => d.name == "bg").rect);
	}
}
