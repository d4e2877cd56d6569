using UnityEngine;

public class TurretScript : MonoBehaviour {
	
	public Transform target;

	public Transform Explosion;
	
	private float rotationSpeed = 3;
	
	private int interval = 12;
	private float shootCD;

	public Rigidbody bullet;

	private int TurretSpeed = 1;

	public int TurretHP = 40;

	public Transform HpPack;

	private float ChanceToSummonHpPack = 15;

	// Use this for initialization
	void Start () {
		GameObject FindPlayer = GameObject.FindGameObjectWithTag("Player");
		
		if (FindPlayer != null) target = FindPlayer.transform;
	}
	
	// Update is called once per frame
	void Update () {
		Fire ();
		TurretMove ();
		CheckMyHP ();
	}
	
	private void Fire() 
	{
		// Firing counts frames times the time scale, so under time slow the turret fires less
		// often and while paused not at all.
		if (shootCD == interval || (shootCD > interval && target != null)) 
		{
			
			Instantiate(bullet, transform.position, transform.rotation);
			
			shootCD = 0;


		}else {
				shootCD = shootCD + Time.timeScale;
		}
}

	private void TurretMove ()
	{
		// The turret drifts down one unit per second and is removed at y = -17.
		var Move = transform.position.y - Time.deltaTime*TurretSpeed;

		transform.position = new Vector3(transform.position.x, Move, 0);


		// Turns smoothly toward the player rather than snapping.
		if (target != null)
		transform.rotation = Quaternion.Slerp(transform.rotation, 
		    Quaternion.LookRotation(target.position - transform.position) , 
		                                      rotationSpeed*Time.deltaTime);

		if(transform.position.y <= -17)
		{
			Destroy(gameObject);
		}
	}

	public void AddjustCurrentHealth (int adj)
	{
		TurretHP += adj;
		
		
		
	}

	public void CheckMyHP ()
	{
			if (TurretHP <= 0) 
			{
			// A kill gives 50 score. The random draw is 0 to 99, and values of 15 or less drop a
			// health pack, about a 16 percent chance.
			PlayerScript.PlayerScore+=50;

				var chance = Random.Range (0, 100);
				
				if (chance <= ChanceToSummonHpPack) {
						Instantiate (HpPack, transform.position, transform.rotation);
						
				}

			// Instantiate exploding object.
			Instantiate(Explosion, transform.position, transform.rotation);
			
			// Destroy self
			Destroy(gameObject);
			}
	}
}
