/*
 * Plays each feature of the game through the real level builders. Every test resets the scripts'
 * static fields and loads a level with a fixed seed. It then feeds keys and clicks through Input,
 * advances whole frames with Engine.Frame, and checks script fields, HUD text, GUI.drawn or
 * captured console output. Enemies, mines and shots are placed by copying the templates that the
 * live spawners hold, so they behave as spawned ones do. A frame is 1/60 s at time scale 1, so
 * frame counts translate directly into distances and durations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played on the levels as the example builds them.
/// </summary>
public class GameTests
{
	// The scripts' static fields as they are at the first start.
	static Dictionary<FieldInfo, object> firstStart = typeof(PlayerScript).Assembly.GetTypes()
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.ToDictionary(field => field, field => field.GetValue(null));

	static GameObject Play(int level = 1)
	{
		// Each captured static gets back the value it had when the class first loaded. A
		// reference-type field gets the same object back, so changes made inside that object are
		// not undone.
		foreach (KeyValuePair<FieldInfo, object> field in firstStart)
			field.Key.SetValue(null, field.Value);
		Time.timeScale = 1;
		// Seed 1 makes every random spawn choice repeat from test to test.
		UnityEngine.Random.seed = 1;
		Levels.Register();
		Application.LoadLevel(level);
		// This one frame builds the level and runs its first Start and Update. Level 0 has no
		// Player-tagged object, so Play(0) returns null.
		Engine.Frame();
		return GameObject.FindGameObjectWithTag("Player");
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	// Presses a key and returns what the next two frames wrote.
	static string Press(string key)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Output is redirected only for these two frames, so sounds and logged exceptions from
		// them come back as the string.
		Console.SetOut(output);
		Input.Press(key);
		Frames(2);
		Console.SetOut(console);
		return output.ToString();
	}

	static T Find<T>() where T : Component
	{
		// Only live objects are searched, in creation order. Templates are not in Engine.objects,
		// so this finds spawners and copies, never templates.
		foreach (GameObject go in Engine.objects)
			if (go.GetComponent<T>() != null)
				return go.GetComponent<T>();
		return null;
	}

	static GameObject Named(string name)
	{
		return Engine.objects.Find(go => go.name == name);
	}

	// A copy of one of the level's prefabs, turned about z.
	static GameObject Spawn(Object prefab, float x, float y, float turn = 0)
	{
		// The copy joins the scene with "(Clone)" added to its name. Passing a component, such as
		// a shot's Rigidbody, still yields that component's object.
		Object copy = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, turn));
		return copy as GameObject ?? ((Component)copy).gameObject;
	}

	/// <summary>
	/// Templates are reached through the live spawners that hold them.
	/// </summary>
	static Object BasicShip { get { return Find<Summoner1Scr>().EnemyBasic; } }
	static Object AdvancedShip { get { return Find<SummonerAdvanced>().EnemyAdvanced; } }
	static Object Mine { get { return Find<SummonerMine>().Mine; } }
	static float HP { get { return PlayerScript.PlayerCurrentHP; } }

	[Fact]
	public void MainMenuLoadsTheGameOnAKeyWhileMeteorsFall()
	{
		Play(0);
		Frames(150);
		Transform meteor = Find<MeteorScript>().transform;
		float y = meteor.position.y;
		Input.Press("space");
		Frames(1);
		Assert.True(meteor.position.y < y);
		Assert.Equal("LOADING..  % 100", Find<MainMenuScript>().text.text);
		Frames(1);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void AxesMoveTheShipWithinThePlayfieldAndSideKeysBankIt()
	{
		PlayerScript ship = Play().GetComponent<PlayerScript>();
		Input.Hold("d");
		Input.Hold("up");
		Frames(120);
		Assert.Equal(10, ship.PlayerSpeed);
		// Holding for 120 frames at 10 units/s covers 20 units. That is more than the 13 across or
		// the 14.7 up from (0, -10), so these values are the playfield's limits.
		Assert.Equal(new[] { 13f, 4.7f }, new[] { ship.transform.position.x, ship.transform.position.y });
		Input.Release("d");
		Input.Release("up");
		Input.Hold("a");
		Input.Hold("down");
		Frames(240);
		Assert.Equal(new[] { -11.6f, -13f }, new[] { ship.transform.position.x, ship.transform.position.y });
		Input.Release("a");
		Input.Release("down");
		Frames(1);
		Assert.Equal(8, ship.PlayerSpeed);
		Assert.Equal(1f, ship.transform.rotation.w, 4);
	}

	[Fact]
	public void SpaceFiresABulletThatTakesTwentyAndNumLockTogglesAutoFire()
	{
		Play();
		EnemyAdvancedShip foe = Spawn(AdvancedShip, 0, -6).GetComponent<EnemyAdvancedShip>();
		Press("space");
		Frames(20);
		// The foe sits straight above the ship, and one bullet leaves it at 30, so it starts at
		// 50.
		Assert.Equal(30, foe.enemyAdvancedShipHP);
		HashSet<GameObject> fired = new HashSet<GameObject>();
		Press("numlock");
		// The frame step sits in the loop's iterator. The set counts each bullet once, however
		// many frames it lives.
		for (int i = 0; i < 100; i++, Frames(1))
			fired.UnionWith(Engine.objects.Where(go => go.name == "Bullet(Clone)"));
		Assert.Equal(4, fired.Count);
		Press("numlock");
		for (int i = 0; i < 100; i++, Frames(1))
			fired.UnionWith(Engine.objects.Where(go => go.name == "Bullet(Clone)"));
		// The count stays at 4, so no bullets appeared once auto fire was toggled off.
		Assert.Equal(4, fired.Count);
	}

	[Fact]
	public void QSpendsTwelveEnergyOnAMissileThatSpeedsUpAndTakesEighty()
	{
		Play();
		EnemyAdvancedShip foe = Spawn(AdvancedShip, 0, 0).GetComponent<EnemyAdvancedShip>();
		Press("q");
		// Energy starts at 30, so one missile leaves 30 - 12 = 18.
		Assert.Equal(18f, PlayerScript.PlayerEnergy);
		Transform missile = Find<MissileScript>().transform;
		float y0 = missile.position.y;
		Frames(12);
		float y1 = missile.position.y;
		Frames(12);
		// The second 12 frames cover more ground than the first, so the missile accelerates.
		Assert.True(missile.position.y - y1 > y1 - y0);
		Frames(100);
		// 50 - 80 = -30.
		Assert.Equal(-30, foe.enemyAdvancedShipHP);
	}

	[Fact]
	public void FRaisesAShieldThatFollowsTheShipHitsForAHundredAndStopsEnemyBullets()
	{
		GameObject player = Play();
		Press("f");
		// The shield spends all 30 of the starting energy.
		Assert.Equal(0f, PlayerScript.PlayerEnergy);
		Transform shield = GameObject.FindGameObjectWithTag("EnergyShield").transform;
		Input.Hold("right");
		Frames(10);
		Input.Release("right");
		Vector3 at = player.transform.position;
		Assert.Equal(at.x, shield.position.x);
		TurretScript turret = Spawn(Find<SummonerTurret>().Turret, at.x, at.y + 2).GetComponent<TurretScript>();
		// Turned 180, the bullet heads down at the ship, and HP staying at 100 shows it never
		// arrived.
		Spawn(((GameObject)BasicShip).GetComponent<EnemyBasicShip>().bullet, at.x, at.y + 3, 180);
		Frames(20);
		// A -40 hit destroys a fresh turret, so the shield's 100 leaves -60.
		Assert.Equal(-60, turret.TurretHP);
		Assert.Equal(100f, HP);
		// Counting the two frames of Press, the shield is still up after 201 frames and gone after
		// 202.
		Frames(169);
		Assert.True(PlayerScript.isEnergyShieldActive);
		Frames(1);
		Assert.True(shield == null);
		Assert.False(PlayerScript.isEnergyShieldActive);
	}

	[Fact]
	public void ESlowsTimeToAThirdForTimeSlowDurationFrames()
	{
		Play();
		PlayerScript.PlayerEnergy = 50;
		Input.Press("e");
		Frames(1);
		Assert.Equal(0f, PlayerScript.PlayerEnergy);
		// Counting the press frame, time stays at 0.3 for TimeSlowDuration frames.
		Frames(PlayerScript.TimeSlowDuration - 1);
		Assert.Equal(0.3f, Time.timeScale);
		Frames(1);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PPausesWithPausedTextAndResumes()
	{
		Play();
		Renderer pausedText = Named("PausedText").renderer;
		Press("p");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pausedText.enabled);
		Press("p");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pausedText.enabled);
		// Time slow waits out a pause and goes on after it.
		PlayerScript.PlayerEnergy = 50;
		Press("e");
		Press("p");
		// These paused frames do not use up the slow, which resumes at 0.3 afterwards.
		Frames(PlayerScript.TimeSlowDuration);
		Assert.Equal(0f, Time.timeScale);
		Press("p");
		Assert.Equal(0.3f, Time.timeScale);
	}

	[Fact]
	public void EnergyRegeneratesUpToAHundredInTheTextAndTheBar()
	{
		Play();
		Frames(30);
		// 30 frames add one point to the starting 30.
		Assert.Equal("31 / 100", Named("EnergyText").guiText.text);
		PlayerScript.PlayerEnergy = 99;
		// Starting from 99, 62 frames would pass 100, but the text stops at 100.
		Frames(62);
		Assert.Equal("100 / 100", Named("EnergyText").guiText.text);
		Assert.Equal(63f, Named("PlayerEnergyBar").guiTexture.pixelInset.width, 3);
	}

	[Fact]
	public void ShipsHurtHealthPacksHealUpToAHundredAndTheShipDiesAtZero()
	{
		GameObject player = Play();
		// Both ships are 1 unit from the ship at (0, -10), inside the reach of 0.5 + 0.6 = 1.1.
		// Both hit in the first frame, taking 50 between them.
		Spawn(BasicShip, 0, -9, 180);
		Spawn(AdvancedShip, 0, -11);
		Frames(1);
		Assert.Equal(50f, HP);
		for (int i = 0; i < 3; i++)
			Spawn(((GameObject)BasicShip).GetComponent<EnemyBasicShip>().HpPack, 0, -10);
		Frames(2);
		Assert.Equal(100f, HP);
		PlayerScript.PlayerCurrentHP = 30;
		// From 30, one more ship's hit is fatal, and the destroyed player then compares equal to
		// null.
		Spawn(AdvancedShip, 0, -10.5f);
		Frames(2);
		Assert.True(player == null);
		Assert.NotNull(Named("Explosion(Clone)"));
	}

	[Fact]
	public void EnemyShipsFlyDownFireAndDieForScoreAtTimesDroppingAHealthPack()
	{
		GameObject player = Play();
		Frames(310);
		EnemyBasicShip basic = Find<EnemyBasicShip>();
		EnemyAdvancedShip advanced = Find<EnemyAdvancedShip>();
		Assert.True(basic.transform.position.y < 8 && advanced.transform.position.y < 8);
		float hp = HP;
		Find<EnemyBulletScript>().transform.position = player.transform.position;
		Find<EnemyAdvancedBullet>().transform.position = player.transform.position;
		Frames(1);
		// The two enemy bullets moved onto the ship take 20 together.
		Assert.Equal(hp - 20, HP);
		PlayerScript.PlayerScore = 0;
		basic.AddjustCurrentHealth(-20);
		advanced.AddjustCurrentHealth(-50);
		for (int i = 0; i < 50; i++)
			Spawn(BasicShip, 0, 0, 180).GetComponent<EnemyBasicShip>().AddjustCurrentHealth(-20);
		Frames(1);
		// The 50 copies and the level's own basic ship score 50 each, and the advanced ship scores
		// 75: 51 × 50 + 75 = 2625.
		Assert.Equal(51 * 50 + 75, PlayerScript.PlayerScore);
		// Drops are random under seed 1. Some of the 52 kills leave a pack, but not all of them.
		Assert.InRange(Engine.objects.Count(go => go.name == "HpPack(Clone)"), 1, 49);
	}

	[Fact]
	public void MeteorsHurtBySizeAndSpeedAndScoreTenTimesTheirSize()
	{
		Play();
		Transform meteor = Spawn(Find<SummonerMeteorScript>().Meteor1, 0, -6).transform;
		Frames(1);
		// A scale of 1 counts as size 0, so size is the scale beyond 1.
		float size = meteor.localScale.x - 1, y = meteor.position.y;
		Frames(1);
		// This is one frame's fall times 60, rounded to units per second.
		float speed = (float)Math.Round((y - meteor.position.y) * 60);
		Frames(120);
		// For example, size 1 at speed 5 costs 1 × 15 × 5 / 5 = 15.
		Assert.Equal(100 - size * 15 * speed / 5, HP);
		PlayerScript.PlayerScore = 0;
		meteor.gameObject.GetComponent<MeteorScript>().AddjustCurrentHealth(-200);
		Frames(1);
		Assert.Equal(10 * size, PlayerScript.PlayerScore);
	}

	[Fact]
	public void MinesChargeWithinThreeUnitsForThirtyAndTheShieldDestroysThem()
	{
		Play();
		// The near mine is 2.5 from the ship, inside 3, so it charges. The far one is 6 away and
		// only drifts.
		GameObject near = Spawn(Mine, 0, -7.5f), far = Spawn(Mine, 6, -10);
		Frames(30);
		Assert.Equal(70f, HP);
		Assert.True(near == null);
		// 0.5 units in 30 frames means a drift of 1 unit/s.
		Assert.Equal(-10.5f, far.transform.position.y, 2);
		Press("f");
		near = Spawn(Mine, 0, -7.5f);
		Frames(30);
		// With the shield up, the charging mine dies without costing any HP.
		Assert.Equal(70f, HP);
		Assert.True(near == null);
		// With the ship gone, a new mine drifts down.
		PlayerScript.PlayerCurrentHP = 0;
		Frames(1);
		GameObject late = Spawn(Mine, 6, 0);
		Frames(60);
		// At 1 unit/s, 60 frames take the mine from 0 to -1.
		Assert.Equal(-1f, late.transform.position.y, 2);
	}

	[Fact]
	public void TurretsTurnToThePlayerFireForThreeAndScoreFifty()
	{
		GameObject player = Play();
		TurretScript turret = Spawn(Find<SummonerTurret>().Turret, 4, 0).GetComponent<TurretScript>();
		Frames(120);
		Vector3 toPlayer = player.transform.position - turret.transform.position;
		Assert.True(Vector3.Distance(turret.transform.forward, toPlayer * (1 / Vector3.Distance(toPlayer, new Vector3()))) < 0.05f);
		// Each turret shot costs 3, so the total loss is a multiple of 3.
		Assert.True(HP < 100 && (100 - HP) % 3 == 0);
		PlayerScript.PlayerScore = 0;
		turret.AddjustCurrentHealth(-40);
		Frames(1);
		Assert.Equal(50f, PlayerScript.PlayerScore);
		// With the ship gone, a new turret can still be destroyed.
		PlayerScript.PlayerCurrentHP = 0;
		Frames(1);
		turret = Spawn(Find<SummonerTurret>().Turret, 4, 0).GetComponent<TurretScript>();
		turret.AddjustCurrentHealth(-40);
		Frames(1);
		Assert.True(turret == null);
	}

	[Fact]
	public void HomingMissileSoundsTheAlarmShowsItsArrowAndHitsForFifty()
	{
		GameObject player = Play();
		Find<SummonerHoming>().cooldown = 2000;
		Frames(3);
		Transform missile = Find<EnemyMissileScript>().transform, arrow = Find<TargetArrow>().transform;
		Assert.True(player.audio.enabled);
		// The arrow shares the missile's x but stays fixed at y -13.5.
		Assert.Equal(new[] { missile.position.x, -13.5f }, new[] { arrow.position.x, arrow.position.y });
		missile.position = player.transform.position;
		Frames(2);
		Assert.Equal(50f, HP);
		Assert.False(player.audio.enabled);
		Assert.True(arrow == null);
		// With the ship gone, a new missile still shows its arrow.
		PlayerScript.PlayerCurrentHP = 0;
		Frames(1);
		Spawn(Find<SummonerHoming>().EnemyMissile, 0, -16);
		Frames(1);
		Assert.NotNull(Find<TargetArrow>());
	}

	[Fact]
	public void SpawnRangesStepEachOnItsOwnTimer()
	{
		Play();
		Frames(6499);
		// The basic spawner still holds 120 and 60 here, and it steps down by 10 on the 6500th
		// frame.
		Assert.Equal(new[] { 120f, 60f, 1900f, 900f, 2400f, 900f, 900f, 1000f, 1200f }, new[] { Summoner1Scr.intervalMax, Summoner1Scr.intervalMin, SummonerHoming.intervalMax, SummonerHoming.intervalMin, SummonerTurret.intervalMax, SummonerTurret.intervalMin, SummonerAdvanced.intervalMax, SummonerMine.intervalMax, SummonerMeteorScript.intervalMax });
		Frames(1);
		Assert.Equal(new[] { 110f, 50f }, new[] { Summoner1Scr.intervalMax, Summoner1Scr.intervalMin });
	}

	[Fact]
	public void HudShowsScoreHpHealthBarAndDurationBar()
	{
		Play();
		PlayerScript.PlayerScore = 40;
		PlayerScript.PlayerCurrentHP = 70;
		Frames(1);
		// GUI.drawn holds only what the last frame's OnGUI calls drew.
		Assert.Contains("label (530, 10, 100, 20) Score : 40", GUI.drawn);
		Assert.Equal("70 / 100", Named("HpText").guiText.text);
		Assert.Equal(70f, Named("PlayerHealthBar").guiTexture.pixelInset.width);
		GUITexture duration = Named("DurationBar").guiTexture;
		Assert.False(duration.enabled);
		Input.Press("f");
		Frames(102);
		Assert.True(duration.enabled);
		// Half of the shield's time remaining shows as half of the 100-pixel bar.
		Assert.Equal(50f, duration.pixelInset.width);
		Frames(101);
		Assert.False(duration.enabled);
		PlayerScript.PlayerEnergy = 50;
		Input.Press("e");
		Frames(225);
		Assert.True(duration.enabled);
		// With 225 of the 450 slow frames gone, half remains, giving 50 pixels.
		Assert.Equal(50f, duration.pixelInset.width);
	}

	[Fact]
	public void GameOverShowsTheScoreAndPlayAgainRestartsTheGame()
	{
		Play();
		PlayerScript.PlayerScore = 120;
		PlayerScript.PlayerEnergy = 90;
		Summoner1Scr.intervalMax = 70;
		Press("e");
		PlayerScript.PlayerCurrentHP = 0;
		Frames(1);
		Assert.Contains("label (290, 110, 100, 20) GAME OVER", GUI.drawn);
		Assert.Contains("label (290, 140, 250, 20) Your Score : 120", GUI.drawn);
		// The click lands inside the play-again button. The first frame registers it and the
		// second builds the new game.
		Input.Click(300, 190);
		Frames(2);
		// Every value is back at its start, even though E had slowed time and a static had been
		// changed.
		Assert.Equal(new[] { 100f, 30f, 0f, 120f, 1f, 450f }, new[] { HP, PlayerScript.PlayerEnergy, PlayerScript.PlayerScore, Summoner1Scr.intervalMax, Time.timeScale, PlayerScript.TimeSlowDuration });
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
		// A shield still up at the death leaves no spent time to the next one.
		Press("f");
		PlayerScript.PlayerCurrentHP = 0;
		Frames(1);
		Input.Click(300, 190);
		Frames(2);
		Assert.Equal(0f, EnergyShieldScript.cooldown);
	}

	[Fact]
	public void AbilitiesOnlyBuzzWhenEnergyIsShortOrTheOtherAbilityRuns()
	{
		Play();
		PlayerScript.PlayerEnergy = 11;
		// 11 is one short of the missile's cost of 12.
		Assert.Contains("sound: Buzz", Press("q"));
		Assert.Contains("sound: Buzz", Press("f"));
		Assert.Contains("sound: Buzz", Press("e"));
		Assert.Equal(11f, PlayerScript.PlayerEnergy);
		Assert.Null(Find<MissileScript>());
		PlayerScript.PlayerEnergy = 100;
		Assert.Contains("sound: TimeSlowAudio", Press("e"));
		// The shield is refused while the time slow runs.
		Assert.Contains("sound: Buzz", Press("f"));
		Assert.Null(Find<EnergyShieldScript>());
	}
}
