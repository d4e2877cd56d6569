/*
 * Creates a shield that charges the player EnergyCost (30 energy) when it spawns. It sets
 * PlayerScript.isEnergyShieldActive and follows the Player-tagged object each frame. The static
 * cooldown counts up by Time.timeScale. When it reaches Duration (200), the counter resets to 0,
 * the flag clears and the shield is destroyed. While the shield is alive, contact deals 100 damage
 * to tagged enemy ships, meteors and turrets.
 */
using UnityEngine;

public class EnergyShieldScript : MonoBehaviour {
	// Variables
	public Transform target;
	/// <summary>
	/// Static and read by DurationBarScript to size its bar. It resets to 0 only when a shield
	/// expires.
	/// </summary>
	public static float cooldown = 0f;
	public static float EnergyCost = 30f;
	public static float Duration = 200f;
	public AudioClip ShieldOn;

	void Start () {
		// Find the player
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		target = go.transform;
		
		PlayerScript.PlayerEnergy -= EnergyCost;
		startProtecting();
		audio.PlayOneShot(ShieldOn);
	}
	
	void Update () {
		// Sets the shield to follow the player
		if(target != null) transform.position = target.position;
		CoolDownCounter();
	}
	
	private void CoolDownCounter(){
	if(cooldown < Duration){
		// Adding Time.timeScale counts scaled frames, so the shield lasts longer in real time
		// while time is slowed.
		cooldown += Time.timeScale;
		
		
	}
	else{
		cooldown = 0f;
		stopProtecting();
		Destroy(gameObject);
	}
	
}
	
	
	private void startProtecting(){
		PlayerScript.isEnergyShieldActive = true;
	}
	
	private void stopProtecting(){
		PlayerScript.isEnergyShieldActive = false;
	}

	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "EnemyBasicShip"){
			EnemyBasicShip bs = other.GetComponent("EnemyBasicShip") as EnemyBasicShip;
			bs.AddjustCurrentHealth(-100);
		}
		if(other.gameObject.tag == "Meteor"){
			MeteorScript bs = other.GetComponent("MeteorScript") as MeteorScript;
			bs.AddjustCurrentHealth(-100);

		}
		if(other.gameObject.tag == "EnemyAdvanced"){
			EnemyAdvancedShip bs = other.GetComponent("EnemyAdvancedShip") as EnemyAdvancedShip;
			bs.AddjustCurrentHealth(-100);
			}
		if(other.gameObject.tag == "Turret"){
			TurretScript bs = other.GetComponent("TurretScript") as TurretScript;
			bs.AddjustCurrentHealth(-100);
			}
	}
}
