/*
 * Moves an enemy projectile along its local up axis at 10 units per second and removes it at y -15
 * or below. When it touches the Player tag it deals BulletDMG (10), and it vanishes when it hits
 * the energy shield.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour {
	// Variables
	public Collider other;
	private int BulletSpeed = 10;
	public static int BulletDMG = 10;

	void Start () {

	}
	
	void Update () {
		
		MoveBullet();
		
	}
	
	public void MoveBullet(){
		float step = BulletSpeed * Time.deltaTime;
		
		transform.Translate(Vector3.up * step);
		if(transform.position.y <= -15f){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			// Destroy only takes effect after the current update, so the damage below is still
			// applied.
			Destroy(gameObject);
			PlayerScript ps = other.GetComponent("PlayerScript") as PlayerScript;
			ps.AddjustCurrentHealth(-BulletDMG);
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "EnergyShield"){
			Destroy(gameObject);
		}
	}
}
