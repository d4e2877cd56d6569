/*
 * Drives one advanced enemy. Each frame it sinks, may sidestep, fires on a counter and checks
 * whether it has died. The sidestep choice comes every 400 scaled frames, and shots come every 200
 * to 349 scaled frames. Other scripts lower its health through AddjustCurrentHealth. CheckMyHP
 * then adds 75 score, may drop a health pack, spawns an explosion and destroys the ship.
 */
using UnityEngine;

public class EnemyAdvancedShip : MonoBehaviour {
	// Variables
	public static int enemySpeed = 2;
	public int enemyAdvancedShipHP = 50;
	public Transform explosion;
	private int interval = 100;
	private float shootCD;
	
	private float randomMoveCD = 50;
	private int RandomDirection = 3;
	
	private float ChanceToSummonHpPack = 15f;
	
	public Transform HpPack;
	
	public Rigidbody bullet;
	
	void Start () {
	
	}
	
	void Update () {
		MoveEnemy1();
		AddjustCurrentHealth(0);
		CheckMyHP();
		Fire();
		RandomMove();
	}
	
	public void MoveEnemy1(){
		float step = enemySpeed * Time.deltaTime;

		transform.Translate(Vector3.down * step);
		if(transform.position.y <= -15f){
			Destroy(gameObject);
		}
		// Pins z to 0 so the ship stays on the play plane.
		transform.position = new Vector3(transform.position.x ,transform.position.y, 0);
	}
	
	public void RandomMove(){
		float step = enemySpeed * Time.deltaTime;
		// Counters advance by the time scale, so they count scaled frames, not seconds: slower
		// under time slow and not at all while paused.
		randomMoveCD += Time.timeScale;
		
		if(randomMoveCD < 400){
		
			if(RandomDirection == 1){
			transform.Translate(Vector3.left * step);
			}
			
			else if(RandomDirection == 2){
			    transform.Translate(Vector3.right * step);
			}
			else if(RandomDirection == 3){
			}
			
		}
		
		if(randomMoveCD == 400 || randomMoveCD > 400){
			randomMoveCD = 0;
			// The integer overload of Range excludes its maximum, so this picks 1 (left), 2
			// (right) or 3 (hold still).
			RandomDirection = Random.Range(1, 4);
		}
	
	}

	public void AddjustCurrentHealth(int adj){
		enemyAdvancedShipHP += adj;
	}
	
	public void CheckMyHP(){
		if(enemyAdvancedShipHP <= 0){
			PlayerScript.PlayerScore += 75;
			// The integer Range gives 0 to 99, and the test uses <= 15, so rolls 0 through 15 drop
			// a pack: 16 rolls in 100.
			float f = Random.Range(0, 100);
			if(f <= ChanceToSummonHpPack){
				Instantiate(HpPack, transform.position, transform.rotation);
			}
			Instantiate(explosion, transform.position, transform.rotation);		
			Destroy(gameObject);
		}
	}
	
	private void Fire(){
		if(shootCD == interval || shootCD > interval){
			Instantiate(bullet, transform.position, transform.rotation);
			// Gives a new whole-number interval from 200 to 349 for the next shot.
			interval = Random.Range(200, 350);
			shootCD = 0;
		}
		else{
		shootCD += Time.timeScale;
		}
	}
}
