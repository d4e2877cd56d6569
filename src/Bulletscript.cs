/*
 * Flies a projectile along its local up axis at 20 units per second and removes it once its world
 * y reaches 7. When it enters a trigger it checks the other object's tag. For the four enemy tags
 * it handles, it lowers that object's health by the shared BulletDMG and destroys itself.
 */
using UnityEngine;

public class Bulletscript : MonoBehaviour {
	// Variables
	public Collider other;
	private int BulletSpeed = 20;
	/// <summary>
	/// Static, so every bullet of this type shares one damage value, and changing it at runtime
	/// affects all of them.
	/// </summary>
	public static int BulletDMG = 20;
	
	
	void Start () {
		
	}
	
	void Update () {
		MoveBullet();
	}
	
	public void MoveBullet(){
		float vertical = BulletSpeed * Time.deltaTime;

		transform.Translate(Vector3.up * vertical);
		if(transform.position.y >= 7f){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "EnemyBasicShip"){
			EnemyBasicShip bs = other.GetComponent("EnemyBasicShip") as EnemyBasicShip;
			bs.AddjustCurrentHealth(-BulletDMG);
			Destroy(gameObject);
		}
		if(other.gameObject.tag == "Meteor"){
			MeteorScript bs = other.GetComponent("MeteorScript") as MeteorScript;
			bs.AddjustCurrentHealth(-BulletDMG);
			Destroy(gameObject);
		}
		if(other.gameObject.tag == "Turret"){
			TurretScript bs = other.GetComponent("TurretScript") as TurretScript;
			bs.AddjustCurrentHealth(-BulletDMG);
			Destroy(gameObject);
		}
		if(other.gameObject.tag == "EnemyAdvanced"){
			EnemyAdvancedShip bs = other.GetComponent("EnemyAdvancedShip") as EnemyAdvancedShip;
			bs.AddjustCurrentHealth(-BulletDMG);
			Destroy(gameObject);
		}

	}
}
