/*
 * Spawns a mine at a random integer x from -12 to 11 each time a time-scaled cooldown reaches its
 * interval. The first wait is 900, and later waits are drawn between the static bounds 300 and
 * 1000.
 */
using UnityEngine;

public class SummonerMine : MonoBehaviour {
	
	public Object Mine;
	private float interval = 900; 
	public float cooldown = 0;
	
	public static float intervalMax = 1000;
	public static float intervalMin = 300;
	
	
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
			Instantiate(Mine , transform.position, transform.rotation);
			cooldown = 0;
			interval = Random.Range (intervalMin, intervalMax);
		}
		
	}
}
