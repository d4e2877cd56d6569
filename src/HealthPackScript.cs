/*
 * Drifts a pickup down at 1 unit per second while it tumbles, and removes it at y -15 or below.
 * When it touches a Player-tagged object it heals it by 25 and disappears.
 */
using UnityEngine;

public class HealthPackScript : MonoBehaviour {
	// Variables
	private float HealthPackSpeed = 1.0f;
	private int AmountToHeal = 25;
	private float initialY;
	private float amtToMoveVertical;
	
	void Start () {
		
	}
	
	void Update () {
		
		Move();
	}
	
	public void Move(){
		if(transform.position.y <= -15f){
			Destroy(gameObject);
		}
		// Forces z to 0 so the pickup stays on the play plane that the player collides in.
		transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * HealthPackSpeed,0);
		transform.Rotate(1,1,1);
		
		
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			PlayerScript ps = other.GetComponent("PlayerScript") as PlayerScript;
			ps.AddjustCurrentHealth(AmountToHeal);
			Destroy(gameObject);
		}
	}
	
	
}
