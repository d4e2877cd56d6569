/*
 * Spawns a turret at a random integer x from -12 to 11 whenever a time-scaled cooldown reaches its
 * interval. The first wait is 2500, and later waits are drawn from 1000 to 2500 through static
 * bounds.
 */
using UnityEngine;

public class SummonerTurret : MonoBehaviour {
	
	public Object Turret;
	private float interval = 2500; 
	public float cooldown = 0;
	
	public static float intervalMax = 2500;
	public static float intervalMin = 1000;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		RndPosition ();
	}
	
	private void RndPosition ()
	{
		if (cooldown < interval) {
			cooldown += Time.timeScale; 
		}
		else if (cooldown == interval || cooldown > interval) 
		{
			var randomPosition = Random.Range (-12, 12);
			transform.position = new Vector3(randomPosition, transform.position.y, transform.position.z);
			Instantiate(Turret , transform.position, transform.rotation);
			cooldown = 0;
			interval = Random.Range (intervalMin, intervalMax);
		}
		
	}
}
