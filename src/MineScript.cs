/*
 * Runs a mine that drifts down slowly and spins. When it is within range of the Player-tagged
 * object it turns toward it and charges. It is destroyed without exploding once it leaves the box
 * from x -15 to 16 and y -15 to 9. Touching the energy shield or the player makes it explode, and
 * the player takes 30 damage.
 */
using UnityEngine;

public class MineScript : MonoBehaviour {
	// Variables
	public Collider other;
	public Transform target;
	private int MineDMG = 30;
	public int MineSpeed = 1;
	public int MineAttackSpeed = 15;
	public Transform explosionMine;
	private float rotationSpeed = 20f;
	public int MaxDistance = 3;
	
	void Start () {
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		if(go != null) target = go.transform;
		
	}
	
	void Update () {
		
		MoveMine();
		// Passes the other field as if it were a contact, so the tag checks below also run every
		// frame against whatever collider is assigned there.
		OnTriggerEnter(other);
		
	}
	
	public void MoveMine(){
		float step;
		// Destroy is deferred, so a mine outside the box still moves once more this frame.
		if(transform.position.y <= -15f || transform.position.y >= 9f || transform.position.x <= -15f || transform.position.x >= 16f){
			Destroy(gameObject);
		}
		
		// Within MaxDistance (3) it turns toward the player and charges at 15 units per second.
		// Otherwise, or with no player, it drifts down at 1.
		if(target != null && Vector3.Distance (target.position,transform.position) < MaxDistance) {
       		// Slerp uses a factor of 20 × deltaTime, which at 60 frames per second turns about a
       		// third of the remaining angle each frame.
       		transform.rotation = Quaternion.Slerp(transform.rotation,  Quaternion.LookRotation(target.position - transform.position), rotationSpeed * Time.deltaTime);
 
        	transform.position +=  transform.forward * MineAttackSpeed * Time.deltaTime;
   		}
		else{
			step = MineSpeed * Time.deltaTime;
			transform.Translate(Vector3.down * step);
			renderer.transform.Rotate(0, 1f, 0);
		}
		
	}
	

	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "EnergyShield"){
			destroyme();
		}
		else if(other.gameObject.tag == "Player"){
		PlayerScript ps = other.GetComponent("PlayerScript") as PlayerScript;
		ps.AddjustCurrentHealth(-MineDMG);
		destroyme();
		}
	}
	
	/// <summary>
	/// Shared exit for both contact cases: it spawns explosionMine at the mine's position and then
	/// removes the mine.
	/// </summary>
	public void destroyme(){

			Instantiate(explosionMine, transform.position, transform.rotation);
			Destroy(gameObject);
	}
}
