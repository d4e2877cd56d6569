/*
 * Gives each meteor a random speed, size and spin, with health of 15 per size unit. Every frame it
 * moves the meteor down, spins it and checks for death. Contact damage to the player or a basic
 * ship is fixed at start from the initial health. On death it spawns an explosion, adds 10 score
 * per size unit and may drop a health pack.
 */
using UnityEngine;

public class MeteorScript : MonoBehaviour {
	// Variables
	private float MeteorHP;
	private float MeteorSpeed;
	private float MeteorSize;
	private float MeteorDamage;
	private float ChanceToSummonHpPack = 30f;
	
	private float RandomX;
	private float RandomY;
	private float RandomZ;
	
	public Transform HpPack;
	
	public Transform explosion;
	
	
	void Start () {
		// The integer Range makes the speed 2 to 6 and the size 1 to 7.
		MeteorSpeed = Random.Range(2, 7);
		MeteorSize = Random.Range(1,8);
		MeteorHP = MeteorSize * 15;
		// For example, size 4 and speed 5 give 60 HP and damage of 60 × 5 / 5 = 60. This stays
		// fixed even as the meteor's health drops.
		MeteorDamage = MeteorHP * MeteorSpeed / 5;
		// Gives a spin of -2 to 2 degrees about y per frame; a roll of 0 means no spin.
		RandomY = Random.Range(-2, 3);
		
		
		
		// Initiate meteor size randomly//
		transform.localScale = transform.localScale + new Vector3(MeteorSize, MeteorSize, MeteorSize);
	}
	
	void Update () {
		Move();
		AddjustCurrentHealth(0);
		CheckMyHP();

	}
	
	public void Move(){
		// Moves meteors in a random direction ( just down for now)//
		float step = MeteorSpeed * Time.deltaTime;

		transform.Translate(Vector3.down * step);
		renderer.transform.Rotate(0, RandomY, 0);
		if(transform.position.y <= -15f){
			Destroy(gameObject);
		}
	}
	
	public void AddjustCurrentHealth(int adj){
		MeteorHP += adj;
	}
	
	public void CheckMyHP(){
		if(MeteorHP < 0f || MeteorHP == 0f){
			Instantiate(explosion, transform.position, transform.rotation);
			PlayerScript.PlayerScore += 10 * MeteorSize;
			
			// Gives a roll of 0 to 99, and rolls 0 through 30 drop a pack: 31 in 100.
			float f = Random.Range(0, 100);
			if(f <= ChanceToSummonHpPack){
			HpPack.transform.Rotate(0, 90, 0);
			Instantiate(HpPack, transform.position, transform.rotation);
			}
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			PlayerScript ps = other.GetComponent("PlayerScript") as PlayerScript;
			ps.AddjustCurrentHealth((int)-MeteorDamage);
		}
		
		if(other.gameObject.tag == "EnemyBasicShip"){
			EnemyBasicShip es = other.GetComponent("EnemyBasicShip") as EnemyBasicShip;
			es.AddjustCurrentHealth((int)-MeteorDamage);
		}
	}
}
