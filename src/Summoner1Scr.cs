/*
 * Spawns a basic enemy on a timer: each frame the cooldown grows by the time scale. At the
 * interval, the spawner jumps to a random x, instantiates the prefab and resets the cooldown. The
 * next interval is drawn from the static min and max; the first spawn waits 150.
 */
using UnityEngine;

public class Summoner1Scr : MonoBehaviour {

	public Object EnemyBasic;
	private float interval = 150; 
	public float cooldown = 0;

		public static float intervalMax = 120;
		public static float intervalMin = 60; 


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
					// The int overload excludes the maximum, so x is an integer from -12 to 11.
					var randomPosition = Random.Range (-12, 12);
			transform.position = new Vector3(randomPosition, transform.position.y, transform.position.z);
			Instantiate(EnemyBasic , transform.position, transform.rotation);
					cooldown = 0;
					interval = Random.Range (intervalMin, intervalMax);
				}

	}



}
