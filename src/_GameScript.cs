/*
 * Makes enemy spawning harder over time and shows the game-over screen. Each frame, Update
 * advances six counters, one for each summoner type. When a counter fills, it lowers that
 * summoner's static intervalMax and intervalMin by fixed steps until they reach a floor. The
 * player and summoner classes share their state through static fields, and the Play Again button
 * resets these before it reloads scene 1.
 */
using UnityEngine;

public class _GameScript : MonoBehaviour 
{

	float LevelTimeCounterCount;
	/// <summary>
	/// LevelCounter adds Time.timeScale to LevelTimeCounterCount on each call until it reaches this
	/// limit, then wraps it to zero.
	/// </summary>
	float LevelTimeCounterInterval = 500;
	
	/// <summary>
	/// Each timer counts Update calls weighted by the integer part of Time.timeScale, so at a scale
	/// of 1 the basic ramp fires after 6500 frames; while the scale is between 0 and 1 the cast
	/// gives 0 and the timers stop advancing.
	/// </summary>
	int BasicSpawntimer;
	int BasicSpawninterval = 6500;

	int AdvancedSpawntimer;
	int AdvancedSpawninterval = 10000;
	
	int MineSpawntimer;
	int MineSpawninterval=10000;

	int MeteorSpawntimer;
	int MeteorSpawninterval=10000;
	
	int HomingSpawntimer;
	int HomingSpawninterval=6000;
	
	int TurretSpawntimer;
	int TurretSpawninterval=6000;

	// Use this for initialization
	void Start () 
	{
		Debug.Log("Enemy Basic : " + Summoner1Scr.intervalMax + "  " + Summoner1Scr.intervalMin);
		Debug.Log("Enemy Advanced : " + SummonerAdvanced.intervalMax + "  " + SummonerAdvanced.intervalMin);
		Debug.Log("Mine : " + SummonerMine.intervalMax + "  " + SummonerMine.intervalMin);
		Debug.Log("Meteor : " + SummonerMeteorScript.intervalMax + "  " + SummonerMeteorScript.intervalMin);
		Debug.Log("Homing : " + SummonerHoming.intervalMax + "  " + SummonerHoming.intervalMin);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The order of these calls does not matter, because each counter touches only its own
		// timer and summoner.
		BasicSpawnCounter();
		AdvancedSpawnCounter();
		MineSpawnCounter ();
		HomingSpawnCounter ();
		MeteorSpawnCounter ();
		TurretSpawnCounter ();
	}

	void LevelCounter()
	{
		// Once the count reaches the limit, the next call resets it to 0 instead of adding to it.
		if (LevelTimeCounterCount < LevelTimeCounterInterval)
		    LevelTimeCounterCount += Time.timeScale;

		else if (LevelTimeCounterCount >= LevelTimeCounterInterval)
			LevelTimeCounterCount = 0;
	}

	void OnGUI()
	{
		if (PlayerScript.PlayerCurrentHP <= 0) 
		{
			GUI.Label(new Rect(290, 110, 100, 20), "GAME OVER");
			GUI.Label(new Rect(290, 140, 250, 20), "Your Score : " + PlayerScript.PlayerScore );

			if (GUI.Button(new Rect(290,180,100,20), "Play Again"))
			{
				// Static fields survive a scene load, so they must be reset before LoadLevel or
				// the next round would start with zero HP and the lowered intervals.
				RestoreGame();
				Application.LoadLevel (1);
			}
		}

	}

	void BasicSpawnCounter()
	{
		if (BasicSpawntimer < BasicSpawninterval) 
		{
			BasicSpawntimer += (int)Time.timeScale;
		} 
		else if (BasicSpawntimer >= BasicSpawninterval)
		{
			// Both bounds drop together, and the ramp stops once max hits its floor or min hits 0;
			// from RestoreGame's 120/60, six steps reach 60/0. When the check fails the timer is
			// not reset, so it stays full and the check repeats every frame without changing
			// anything.
			if (Summoner1Scr.intervalMax != 60 & Summoner1Scr.intervalMin != 0)
			{
				Summoner1Scr.intervalMax -= 10;
				Summoner1Scr.intervalMin -= 10;
				BasicSpawntimer = 0;
				Debug.Log("Enemy Basic : " + Summoner1Scr.intervalMax + "  " + Summoner1Scr.intervalMin);
			}

		}
	}

	void AdvancedSpawnCounter ()
	{
		if (AdvancedSpawntimer < AdvancedSpawninterval) 
		{
			AdvancedSpawntimer += (int)Time.timeScale;
		} 
		else if (AdvancedSpawntimer >= AdvancedSpawninterval)
		{
			// From 900/250, steps of 90 and 50 reach 450/0 together after five ramps.
			if (SummonerAdvanced.intervalMax != 450 & SummonerAdvanced.intervalMin != 0)
			{
				SummonerAdvanced.intervalMax -= 90;
				SummonerAdvanced.intervalMin -= 50;
				AdvancedSpawntimer = 0;
				Debug.Log("Enemy Advanced : " + SummonerAdvanced.intervalMax + "  " + SummonerAdvanced.intervalMin);
			}
		}
	}

	void MineSpawnCounter()
	{
		if (MineSpawntimer < MineSpawninterval) 
		{
			MineSpawntimer += (int)Time.timeScale;
		} 
		else if (MineSpawntimer >= MineSpawninterval)
		{
			// From 1000/300, steps of 75 and 50 reach 550/0 after six ramps.
			if (SummonerMine.intervalMax != 550 & SummonerMine.intervalMin != 0)
			{
				SummonerMine.intervalMax -= 75;
				SummonerMine.intervalMin -= 50;	
				MineSpawntimer = 0;
				Debug.Log("Mine : " + SummonerMine.intervalMax + "  " + SummonerMine.intervalMin);
			}
		}
	}

	void MeteorSpawnCounter()
	{
		if (MeteorSpawntimer < MeteorSpawninterval) 
		{
			MeteorSpawntimer += (int)Time.timeScale;
		} 
		else if (MeteorSpawntimer >= MeteorSpawninterval)
		{
			// From 1200/500, steps of 120 and 100 reach 600/0 after five ramps.
			if (SummonerMeteorScript.intervalMax != 600 & SummonerMeteorScript.intervalMin != 0)
			{
				SummonerMeteorScript.intervalMax -= 120;
				SummonerMeteorScript.intervalMin -= 100;	
				MeteorSpawntimer = 0;
				Debug.Log("Meteor : " + SummonerMeteorScript.intervalMax + "  " + SummonerMeteorScript.intervalMin);
			}
		}
	}

	void HomingSpawnCounter()
	{
		if (HomingSpawntimer < HomingSpawninterval) 
		{
			HomingSpawntimer += (int)Time.timeScale;
		} 
		else if (HomingSpawntimer >= HomingSpawninterval)
		{
			// From 2000/1000, ten steps of 100 reach 1000/0.
			if (SummonerHoming.intervalMax != 1000 & SummonerHoming.intervalMin != 0)
			{
				SummonerHoming.intervalMax -= 100;
				SummonerHoming.intervalMin -= 100;	
				HomingSpawntimer = 0;
				Debug.Log("Homing : " + SummonerHoming.intervalMax + "  " + SummonerHoming.intervalMin);
			}
		}
	}

	void TurretSpawnCounter()
	{
		if (TurretSpawntimer < TurretSpawninterval) 
		{
			TurretSpawntimer += (int)Time.timeScale;
		} 
		else if (TurretSpawntimer >= TurretSpawninterval)
		{
			// From 2500/1000, ten steps of 100 reach 1500/0.
			if (SummonerTurret.intervalMax != 1500 & SummonerTurret.intervalMin != 0)
			{
				SummonerTurret.intervalMax -= 100;
				SummonerTurret.intervalMin -= 100;	
				TurretSpawntimer = 0;
				Debug.Log("Turret : " + SummonerTurret.intervalMax + "  " + SummonerTurret.intervalMin);
			}
		}
	}

	void RestoreGame()
	{
		PlayerScript.PlayerCurrentHP = 100;
		PlayerScript.PlayerEnergy = 30;
		PlayerScript.PlayerScore = 0;
		PlayerScript.isEnergyShieldActive = false;
		PlayerScript.isTimeSlowActive = false;
		PlayerScript.TimeSlowCD = 0;
		PlayerScript.TimeSlowDuration = 450;
		PlayerScript.AlarmCaliomu = false;
		EnergyShieldScript.cooldown = 0f;
		// A ship lost during time slow leaves the slowed time scale behind.
		Time.timeScale = 1;

		// Each starting pair lands exactly on its floor under its step sizes, and the != checks in
		// the counters rely on that exact match to stop.
		Summoner1Scr.intervalMax = 120f;
		Summoner1Scr.intervalMin = 60f;
		SummonerAdvanced.intervalMax = 900f; 
		SummonerAdvanced.intervalMin = 250f;
		SummonerHoming.intervalMax = 2000;
		SummonerHoming.intervalMin = 1000;
		SummonerMeteorScript.intervalMax = 1200;
		SummonerMeteorScript.intervalMin = 500;
		SummonerMine.intervalMax = 1000;
		SummonerMine.intervalMin = 300;
		SummonerTurret.intervalMax = 2500;
		SummonerTurret.intervalMin = 1000;

		LevelTimeCounterInterval = 500;
		LevelTimeCounterCount = 0;
		BasicSpawntimer = 0;
		BasicSpawninterval = 6500;
		AdvancedSpawntimer = 0;
		AdvancedSpawninterval = 10000;
		MineSpawntimer = 0;
		MineSpawninterval=10000;
		MeteorSpawntimer = 0;
		MeteorSpawninterval=10000;
		HomingSpawntimer = 0;
		HomingSpawninterval=6000;
	}
}
