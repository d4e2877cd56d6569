/*
 * Registers the two level builders with Application and, when a level loads, assembles its scene
 * by hand. Live objects such as the player, the spawners and the HUD elements join Engine.objects.
 * Enemies, shots, meteors, health packs and explosions are made through Engine.Prefab, so they
 * stay out of the scene until something copies them. Body, Prefab and Shot give each template a
 * tag, a renderer and a sphere collider of the given radius, and the builders then wire templates
 * into each other's fields. Each level has one explosion template and one health-pack template,
 * shared by every type that uses them.
 */
using UnityEngine;

/// <summary>
/// Builds level 0, the main menu, and level 1, the game, from the scripts and their prefabs.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Only stores the builders. Nothing is built until Application.LoadLevel is called and the
	/// next Engine.Frame runs the pending load.
	/// </summary>
	public static void Register()
	{
		Application.RegisterLevel(0, MainMenu);
		Application.RegisterLevel(1, Game);
	}

	static void MainMenu()
	{
		MainMenuScript menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
		menu.text = new GameObject("Text").AddComponent<TextMesh>();
		menu.text2 = new GameObject("Text2").AddComponent<TextMesh>();
		// The menu's meteor spawner sits at y 8, like the game's, and gets the same ten meteor
		// templates through SetMeteors.
		SetMeteors(Spawner<MainMenuSummonerMeteorScript>("MeteorSummoner", 8), HpPack(), Engine.Prefab("Explosion").transform);
	}

	static void Game()
	{
		Transform explosion = Engine.Prefab("Explosion").transform;
		Transform hpPack = HpPack();

		// Body is applied to a live object here, not a template, so the player is in the scene
		// from the first frame at (0, -10).
		PlayerScript player = Body(new GameObject("Player"), "Player", 0.5f).AddComponent<PlayerScript>();
		player.transform.position = new Vector3(0, -10, 0);
		// The alarm.
		player.gameObject.AddComponent<AudioSource>();
		player.bullet = Shot<Bulletscript>("Bullet");
		player.Missile = Shot<MissileScript>("Missile");
		// Larger than the ship, so enemy fire meets it first.
		EnergyShieldScript shield = Prefab<EnergyShieldScript>("EnergyShield", "EnergyShield", 1.5f);
		shield.gameObject.AddComponent<AudioSource>();
		shield.ShieldOn = Clip("ShieldOn");
		player.energyShield = shield.gameObject;
		player.explosion = explosion;
		player.Spark = Engine.Prefab("Spark").transform;
		GameObject paused = new GameObject("PausedText");
		// It starts hidden, and pausing turns it on.
		paused.AddComponent<Renderer>().enabled = false;
		player.PausedText = paused.transform;
		player.Buzz = Clip("Buzz");
		player.TimeSlowAudio = Clip("TimeSlowAudio");

		new GameObject("GameScript").AddComponent<_GameScript>();

		// The basic ship and its bullet fly along their local up, so this spawner is turned.
		EnemyBasicShip basic = Prefab<EnemyBasicShip>("EnemyBasic", "EnemyBasicShip", 0.6f);
		basic.bullet = Shot<EnemyBulletScript>("EnemyBullet");
		basic.explosion = explosion;
		basic.HpPack = hpPack;
		Summoner1Scr basicSummoner = Spawner<Summoner1Scr>("Summoner1", 8);
		// Euler(0, 0, 180) turns the spawner half a turn about z, so its local up becomes (0, -1,
		// 0).
		basicSummoner.transform.rotation = Quaternion.Euler(0, 0, 180);
		basicSummoner.EnemyBasic = basic.gameObject;

		EnemyAdvancedShip advanced = Prefab<EnemyAdvancedShip>("EnemyAdvanced", "EnemyAdvanced", 0.6f);
		advanced.bullet = Shot<EnemyAdvancedBullet>("EnemyAdvancedBullet");
		advanced.explosion = explosion;
		advanced.HpPack = hpPack;
		Spawner<SummonerAdvanced>("SummonerAdvanced", 8).EnemyAdvanced = advanced.gameObject;

		MineScript mine = Prefab<MineScript>("Mine", "Untagged", 0.5f);
		mine.explosionMine = explosion;
		// The field points at the mine's own collider. Object.Instantiate remaps such fields, so
		// each copied mine gets its copy's collider rather than the template's.
		mine.other = mine.gameObject.GetComponent<Collider>();
		Spawner<SummonerMine>("SummonerMine", 8).Mine = mine.gameObject;

		SetMeteors(Spawner<SummonerMeteorScript>("SummonerMeteor", 8), hpPack, explosion);

		TurretScript turret = Prefab<TurretScript>("Turret", "Turret", 0.6f);
		turret.bullet = Shot<TurretBulletScript>("TurretBullet");
		turret.Explosion = explosion;
		turret.HpPack = hpPack;
		Spawner<SummonerTurret>("SummonerTurret", 8).Turret = turret.gameObject;

		// Below the bottom edge: the missile climbs into view through its arrow at y -13.5.
		EnemyMissileScript homing = Prefab<EnemyMissileScript>("EnemyMissile", "Missile", 0.4f);
		homing.Arrow = Prefab<TargetArrow>("Arrow", "Untagged", 0.3f).transform;
		homing.Explosion = explosion;
		Spawner<SummonerHoming>("SummonerHoming", -16).EnemyMissile = homing.gameObject;

		// Both bars get PlayerHealthBarScript, and only the object names tell them apart.
		Hud<PlayerHealthBarScript, GUITexture>("PlayerHealthBar");
		Hud<PlayerHealthBarScript, GUITexture>("PlayerEnergyBar");
		Hud<DurationBarScript, GUITexture>("DurationBar");
		Hud<HpTextScript, GUIText>("HpText");
		Hud<EnergyTextScript, GUIText>("EnergyText");
	}

	// Art is a blank placeholder: a renderer with nothing to draw.
	static GameObject Body(GameObject go, string tag, float radius)
	{
		go.tag = tag;
		go.AddComponent<Renderer>();
		// Reach is this radius times the largest localScale component, so a scaled copy touches
		// from farther away.
		go.AddComponent<Collider>().radius = radius;
		return go;
	}

	static T Prefab<T>(string name, string tag, float radius) where T : MonoBehaviour
	{
		return Body(Engine.Prefab(name), tag, radius).AddComponent<T>();
	}

	/// <summary>
	/// The shot fields hold a Rigidbody, so the template is handed over as that component.
	/// Instantiate on a component returns the matching component of the copy.
	/// </summary>
	static Rigidbody Shot<T>(string name) where T : MonoBehaviour
	{
		return Prefab<T>(name, "Untagged", 0.2f).gameObject.AddComponent<Rigidbody>();
	}

	static Transform HpPack()
	{
		return Prefab<HealthPackScript>("HpPack", "Untagged", 0.4f).transform;
	}

	/// <summary>
	/// Spawners are live objects, unlike templates, so they update from the first frame. Most sit
	/// at y 8, and the homing one sits at -16.
	/// </summary>
	static T Spawner<T>(string name, float y) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, y, 0);
		return go.AddComponent<T>();
	}

	// Both meteor spawners name their prefabs Meteor1 to Meteor10.
	static void SetMeteors(MonoBehaviour summoner, Transform hpPack, Transform explosion)
	{
		// The fields Meteor1 to Meteor10 are found by name, so one loop serves both spawner types.
		// If a field is missing, GetField returns null and SetValue throws.
		for (int i = 1; i <= 10; i++)
		{
			MeteorScript meteor = Prefab<MeteorScript>("Meteor" + i, "Meteor", 0.25f);
			meteor.HpPack = hpPack;
			meteor.explosion = explosion;
			summoner.GetType().GetField("Meteor" + i).SetValue(summoner, meteor.gameObject);
		}
	}

	static void Hud<TScript, TElement>(string name) where TScript : MonoBehaviour where TElement : Behaviour
	{
		GameObject go = new GameObject(name);
		// The as-cast gives null for GUIText, so only a GUITexture gets the 100-pixel-wide inset.
		// A text element keeps its defaults.
		GUITexture bar = go.AddComponent<TElement>() as GUITexture;
		if (bar != null)
			bar.pixelInset = new Rect(10, 10, 100, 10);
		go.AddComponent<TScript>();
	}

	static AudioClip Clip(string name)
	{
		// The clip carries only a name, which the AudioSource here prints as "sound: " plus that
		// name.
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
