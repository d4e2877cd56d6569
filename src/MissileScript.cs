/*
 * Flies a player missile upward each frame, speeding it up every few frames, and removes it past y
 * 45. On hitting a tagged enemy, meteor or turret, it damages that object's script and destroys
 * itself.
 */
using UnityEngine;

public class MissileScript : MonoBehaviour {
	
	public Collider other;
	
	int AccAmount;
	
	int MissileSpeed = 2;
	int MissileDmg = 80;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		MoveMissile ();
		Accelerate ();
	}
	
	public void Accelerate ()
	{
		// At time scale 1 the counter climbs 0 to 11 over 11 frames and the 12th frame adds 2
		// speed, so speed rises by 2 every 12 frames. The int cast turns 0.3 or 0 into 0, so the
		// missile doesn't accelerate during time slow or pause.
		if (AccAmount <= 10) 
		{
			AccAmount += (int)Time.timeScale; 
		}
		else if(AccAmount >= 2)
		{
			MissileSpeed+=2;
			AccAmount = 0;
		}
	}

	public void MoveMissile ()
	{
		float step = MissileSpeed*Time.deltaTime;
		transform.Translate (Vector3.up * step);

		if (transform.position.y >= 45) 
		{
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
				if (other.gameObject.tag == "EnemyBasicShip") 
				{
					EnemyBasicShip enemyBasicShip = (EnemyBasicShip) other.GetComponent("EnemyBasicShip");
					enemyBasicShip.AddjustCurrentHealth (-MissileDmg);
					Destroy (gameObject);
				}

				// Meteors take four times the damage (320); ships and turrets take 80.
				if (other.gameObject.tag == "Meteor") 
				{
					MeteorScript meteor = (MeteorScript) other.GetComponent("MeteorScript");
					meteor.AddjustCurrentHealth (-MissileDmg * 4);
					Destroy (gameObject);
				}

				if (other.gameObject.tag == "Turret") 
				{
					TurretScript turret = (TurretScript) other.GetComponent("TurretScript");
					turret.AddjustCurrentHealth (-MissileDmg);
					Destroy (gameObject);
				}

				if (other.gameObject.tag == "EnemyAdvanced") 
				{

					EnemyAdvancedShip enemyAdvancedShip = (EnemyAdvancedShip) other.GetComponent("EnemyAdvancedShip");
					enemyAdvancedShip.AddjustCurrentHealth (-MissileDmg);
					Destroy (gameObject);
				}
				
		}

}
