/*
 * Spawns an advanced enemy when a time-scaled cooldown reaches its interval, at a random integer x
 * from -12 to 11. After a first wait of 200, each interval is drawn between the shared static
 * bounds 250 and 900.
 */
using UnityEngine;

public class SummonerAdvanced : MonoBehaviour {
	public Object EnemyAdvanced;
	private float interval = 200; 
	public float cooldown = 0;
	
	public static float intervalMax = 900;
	public static float intervalMin = 250; 
	
	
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
			Instantiate(EnemyAdvanced , transform.position, transform.rotation);
			cooldown = 0;
			interval = Random.Range (intervalMin, intervalMax);
		}
		
	}
}
