/*
 * Spawns the homing prefab at a random integer x from -12 to 11 whenever a time-scaled cooldown
 * reaches its interval. The first spawn waits 2000 and later ones wait 1000 to 2000, bounds shared
 * through static fields.
 */
using UnityEngine;

public class SummonerHoming : MonoBehaviour {
	
	public Object EnemyMissile;
	private float interval = 2000; 
	public float cooldown = 0;
	
	public static float intervalMax = 2000;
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
		else if (cooldown >= interval) 
		{
			var randomPosition = Random.Range (-12, 12);
			transform.position = new Vector3(randomPosition, transform.position.y, transform.position.z);
			Instantiate(EnemyMissile , transform.position, transform.rotation);
			cooldown = 0;
			interval = Random.Range (intervalMin, intervalMax);
		}
		
	}
}
