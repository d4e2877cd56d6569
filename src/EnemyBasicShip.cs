/*
 * Runs the same per-frame cycle as the advanced ship, but with 20 HP and speed 4. It picks a new
 * sidestep every 150 scaled frames and fires every 150 to 299. It sinks along its local up axis
 * and is removed at y -15 or below. On death it adds 50 score and may drop a health pack.
 */
using UnityEngine;

public class EnemyBasicShip : MonoBehaviour {
	// Variables
	public static int enemySpeed = 4;
	public int enemyBasicShipHP = 20;
	public Transform explosion;
	private float interval = 100f;
	private float shootCD;
	
	private float randomMoveCD = 25f;
	/// <summary>
	/// This is a float, but it is only ever set from integer rolls, so the comparisons with 1 and 2
	/// match exactly.
	/// </summary>
	private float RandomDirection = 3f;
	private float ChanceToSummonHpPack = 8f;
	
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

		// Translate works in local space, so the direction the ship actually moves depends on its
		// rotation.
		transform.Translate(Vector3.up * step);
		if(transform.position.y <= -15f){
			Destroy(gameObject);
		}
		transform.position = new Vector3(transform.position.x ,transform.position.y, 0);
	}
	
	public void RandomMove(){
		float step = enemySpeed * Time.deltaTime;
		randomMoveCD += Time.timeScale;
		
		if(randomMoveCD < 150f){
		
			if(RandomDirection == 1){
			transform.Translate(Vector3.left * step);
			}
			
			else if(RandomDirection == 2){
			    transform.Translate(Vector3.right * step);
			}
			else if(RandomDirection == 3){
			}
			
		}
		
		if(randomMoveCD >= 150f){
			randomMoveCD = 0f;
			RandomDirection = Random.Range(1, 4);
		}
	
	}
	
	/// <summary>
	/// The flags are locals, so each call starts with both of them false. A call with direction 1
	/// therefore turns 35 degrees about y, direction 2 turns -35, and any other value turns
	/// nothing.
	/// </summary>
	public void RotateMe(){
		bool rotatedright = false;
		bool rotatedleft = false;
		bool RotateAfterTurn = true;
		
		
		if(RandomDirection == 1){
			rotatedright = true;
			
			if(rotatedleft){
				transform.Rotate(0, 70, 0);
				rotatedleft = false;
				RotateAfterTurn = false;
				
			}
			if(RotateAfterTurn){
				transform.Rotate(0, 35, 0);
				rotatedleft = false;
				RotateAfterTurn = false;
			}
		}
		
		else if(RandomDirection == 2){
			rotatedleft = true;
			
			if(rotatedright){
				transform.Rotate(0, -70, 0);
				rotatedright = false;
				RotateAfterTurn = false;
				
			}
			if(RotateAfterTurn){
				transform.Rotate(0, -35, 0);
				rotatedright = false;
				RotateAfterTurn = false;
			}
		}
		else{
			RotateAfterTurn = true;
		}
	}

	public void AddjustCurrentHealth(int adj){
		enemyBasicShipHP += adj;
	}
	
	public void CheckMyHP(){
		if(enemyBasicShipHP < 0 || enemyBasicShipHP == 0){
			Instantiate(explosion, transform.position, transform.rotation);
			PlayerScript.PlayerScore += 50;
			// Gives a roll from 0 to 99, and the test uses <= 8, so rolls 0 through 8 drop a pack:
			// 9 in 100.
			float f = Random.Range(0, 100);
			if(f <= ChanceToSummonHpPack){
				Instantiate(HpPack, transform.position, transform.rotation);
			}
			Destroy(gameObject);
		}
	}

	private void Fire(){
		if(shootCD == interval || shootCD > interval){
			Instantiate(bullet, transform.position, transform.rotation);
			// The next shot interval is a whole number from 150 to 299.
			interval = Random.Range(150, 300);
			shootCD = 0f;
		}
		else{
		shootCD += Time.timeScale;
		}
	}
}
