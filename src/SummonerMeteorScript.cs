/*
 * Drops one of ten meteor prefabs on a timer, chosen at random. The cooldown grows by the time
 * scale each frame and the first drop waits 1000. At the interval, the spawner moves to a random
 * integer x from -12 to 11 and rolls which prefab to create. After a spawn the cooldown resets and
 * a new interval between the static bounds 500 and 1200 is drawn.
 */
using UnityEngine;

public class SummonerMeteorScript : MonoBehaviour {
	
	public Object Meteor1;
	public Object Meteor2;
	public Object Meteor3;
	public Object Meteor4;
	public Object Meteor5;
	public Object Meteor6;
	public Object Meteor7;
	public Object Meteor8;
	public Object Meteor9;
	public Object Meteor10;
	
	private float interval = 1000; 
	public float cooldown = 0;
	
	public static float intervalMax = 1200;
	public static float intervalMin = 500; 
	
	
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
			
			// The roll runs from 0 to 10 because the int overload excludes 11. Each of 1 to 10
			// picks its matching prefab with equal chance. A 0 spawns nothing and leaves the
			// cooldown untouched, so the spawner moves again and rerolls on the next frame.
			var mRandom = Random.Range (0, 11);
			if (mRandom == 1) 
			{
				Instantiate(Meteor1 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 2) 
			{
				Instantiate(Meteor2 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 3) 
			{
				Instantiate(Meteor3 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 4) 
			{
				Instantiate(Meteor4 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 5) 
			{
				Instantiate(Meteor5 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 6) 
			{
				Instantiate(Meteor6 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 7) 
			{
				Instantiate(Meteor7 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 8) 
			{
				Instantiate(Meteor8 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 9) 
			{
				Instantiate(Meteor9 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			if (mRandom == 10) 
			{
				Instantiate(Meteor10 , transform.position, transform.rotation);
				cooldown = 0;
				interval = Random.Range (intervalMin, intervalMax);
			}
			
		}
		
	}
	
}
