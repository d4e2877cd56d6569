/*
 * Spawns menu meteors from a spawner that jumps to a random x. A counter rising by Time.timeScale
 * waits for interval. Then the spawner moves and rolls 0 to 10. For rolls 1 to 10 it spawns the
 * matching meteor, resets the counter and draws a new interval between 75 and 200. A roll of 0
 * spawns nothing and leaves the counter at or past interval, so it tries again on the next frame.
 */
using UnityEngine;

public class MainMenuSummonerMeteorScript : MonoBehaviour {
	// Variables
	public float cooldown;
	private float interval = 100f;
	
	/// <summary>
	/// Static, so these bounds are shared by every spawner, and changing them affects all of them.
	/// </summary>
	public static float intervalMax = 200f;
	public static float intervalMin = 75f;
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
	void Start () {
		
	}
	
	void Update () {
		RndPosition();
	}
	//Forces Psuedo Random generation on the xAxis
		private void RndPosition(){
		if(cooldown < interval){
		cooldown += Time.timeScale;
		}
		else if (cooldown == interval || cooldown > interval){
		
		// The integer Range gives whole numbers from -12 to 11, and the result is stored as a
		// float.
		float x = Random.Range(-12,12);
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
		
		
		// Gives 0 to 10 as a whole number, so the float comparisons below match exactly.
		float mRandom = Random.Range(0,11);
		if(mRandom == 1f){
		Instantiate(Meteor1, transform.position, transform.rotation);
		cooldown = 0f;
		// The float overload of Range includes both ends, so the next wait is anywhere from 75 to
		// 200.
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 2f){
		Instantiate(Meteor2, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 3f){
		Instantiate(Meteor3, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 4f){
		Instantiate(Meteor4, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 5f){
		Instantiate(Meteor5, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 6f){
		Instantiate(Meteor6, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 7f){
		Instantiate(Meteor7, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 8f){
		Instantiate(Meteor8, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 9f){
		Instantiate(Meteor9, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
		}
		if(mRandom == 10f){
		Instantiate(Meteor10, transform.position, transform.rotation);
		cooldown = 0f;
		interval = Random.Range(intervalMin, intervalMax);
}
		}

	}
}
