using UnityEngine;

/// <summary>
/// Moves a turret bullet forward and removes it when it leaves the play box. It damages the player
/// on contact and is absorbed by the energy shield.
/// </summary>
public class TurretBulletScript : MonoBehaviour {
	
	public Collider other;
	
	int BulletSpeed = 25;
	public static int BulletDMG = 3;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		MoveBullet ();
	}
	
	public void MoveBullet ()
	{
		var step = BulletSpeed*Time.deltaTime;
		transform.Translate (Vector3.forward * step);


		// The bullet is kept only while x is in (-15, 16), y in (-20, 9) and z in [-5, 5];
		// anything outside is destroyed.
		if (transform.position.y > -20 && transform.position.y < 9 && transform.position.x > -15 && transform.position.x < 16 && transform.position.z <= 5 && transform.position.z >= -5) {
		}else {
						Destroy (gameObject);
			}


	}
	
	void OnTriggerEnter(Collider other)
	{
				if (other.gameObject.tag == ("Player")) 
				{
						Destroy (gameObject);

						PlayerScript ps = (PlayerScript) other.GetComponent("PlayerScript");
						
						// Damage is the static BulletDMG, 3 by default. Destroy is deferred to the
						// end of the frame, so the call still runs after it.
						ps.AddjustCurrentHealth (-BulletDMG);
						Destroy (gameObject);
				}
				else if (other.gameObject.tag == "EnergyShield")
				{
						Destroy (gameObject);

				}

	}
}
