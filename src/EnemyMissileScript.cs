/*
 * Runs a homing missile. On start it finds the Player-tagged object, spawns a warning arrow and
 * sets PlayerScript.AlarmCaliomu. Each frame it moves along its up axis at 1 unit per second,
 * spins about y, and steps sideways toward the target's x. Any hit it handles explodes it, clears
 * the alarm, sets the static TargetArrow.canidestroymyself flag and destroys it.
 */
using UnityEngine;

public class EnemyMissileScript : MonoBehaviour {
	// Variables
	public Transform target;
	public Transform Arrow;
	public Transform Explosion;
	private int MissileDMG = 50;
	private double MissileSpeed = 1;

	void Start () {
		// Variables
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		// If no Player-tagged object exists, target stays null and the missile only flies straight
		// and spins.
		if(go != null) target = go.transform;
		
		// The floating arrow
		ShowMyArrow();
		PlayerScript.AlarmCaliomu = true;
		
	}
	
	void Update () {
	MoveMissile();
	}
	
	public void MoveMissile(){
		// I want a Missile to follow the player
		transform.position += transform.up * (float)MissileSpeed * Time.deltaTime;	
		transform.Rotate(0, 2, 0);
		// The sidestep is a fixed 0.2 units per frame and is not scaled by deltaTime, so at 60
		// frames per second it covers 12 units a second. A gap under 0.2 takes no step, so the
		// missile does not overshoot back and forth.
		if (target != null && target.position.x > transform.position.x & (target.transform.position.x - transform.position.x) >= 0.2)
		{
			transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, 0);
			 transform.Rotate(0, 1.2f, 0);
		}
		else if(target != null && target.position.x < transform.position.x & (target.transform.position.x - transform.position.x) <= -0.2)
		{
		  transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, 0 );
		  transform.Rotate(0, -1.2f, 0);
		}
	
		
	}
	
	public void ShowMyArrow(){
		// When Missile is fired I want to display an arrow at the bottom of the screen
		Vector3 ArrowPosition = new Vector3(0.0f, -13.5f, 0.0f);
			
		// The arrow spawns at the fixed world point (0, -13.5, 0) and copies this missile's
		// rotation at that moment.
		Instantiate(Arrow, ArrowPosition, transform.rotation);
		
		
	}
	

	/// <summary>
	/// Each tag it handles ends with the same explosion, alarm reset and flag. A collider with any
	/// other tag leaves the missile flying and the alarm still set.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "EnergyShield"){
			PlayerScript.AlarmCaliomu = false;
			Instantiate(Explosion, transform.position, transform.rotation);
			TargetArrow.canidestroymyself = true;
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "Player"){
			PlayerScript ps = other.GetComponent("PlayerScript") as PlayerScript;
			ps.AddjustCurrentHealth(-MissileDMG);
			PlayerScript.AlarmCaliomu = false;
			Instantiate(Explosion, transform.position, transform.rotation);
			TargetArrow.canidestroymyself = true;
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "Meteor"){
			MeteorScript ec = other.GetComponent("MeteorScript") as MeteorScript;
			// Meteors and both enemy ship types take double damage, which is 100.
			ec.AddjustCurrentHealth(-MissileDMG * 2);
			PlayerScript.AlarmCaliomu = false;
			Instantiate(Explosion, transform.position, transform.rotation);
			TargetArrow.canidestroymyself = true;
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "EnemyBasicShip"){
			EnemyBasicShip ec = other.GetComponent("EnemyBasicShip") as EnemyBasicShip;
			ec.AddjustCurrentHealth(-MissileDMG * 2);
			PlayerScript.AlarmCaliomu = false;
			Instantiate(Explosion, transform.position, transform.rotation);
			TargetArrow.canidestroymyself = true;
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "EnemyAdvanced"){
			EnemyAdvancedShip ec = other.GetComponent("EnemyAdvancedShip") as EnemyAdvancedShip;
			ec.AddjustCurrentHealth(-MissileDMG * 2);
			Instantiate(Explosion, transform.position, transform.rotation);
			PlayerScript.AlarmCaliomu = false;
			TargetArrow.canidestroymyself = true;
			Destroy(gameObject);
		}
	}
	
}
