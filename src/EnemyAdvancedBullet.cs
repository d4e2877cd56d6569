/*
 * Moves an enemy projectile down at 20 units per second and removes it at y -15 or below. When it
 * touches the Player tag it deals 10 damage and vanishes, and it simply vanishes when it hits the
 * energy shield.
 */
using UnityEngine;

public class EnemyAdvancedBullet : MonoBehaviour {
	// Variables
	public Collider other;
	private int BulletSpeed = 20;
	public static int BulletDMG = 25;

	void Start () {
		
	}
	
	void Update () {
		
		MoveBullet();
		
	}
	
	public void MoveBullet(){
		float step = BulletSpeed * Time.deltaTime;
		

		transform.Translate(Vector3.down * step);
		if(transform.position.y <= -15f){
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			PlayerScript ps = other.GetComponent("PlayerScript") as PlayerScript;
			ps.AddjustCurrentHealth(-10);
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "EnergyShield"){
			Destroy(gameObject);
		}
	}
}
