/*
 * Shows a marker pinned at y -13.5 under the first object tagged "Missile", following its x. The
 * marker is removed when a missile touches it or when the shared static flag is set.
 */
using UnityEngine;

public class TargetArrow : MonoBehaviour {

	public Transform target;

	/// <summary>
	/// Static, so setting it true removes every arrow on its next Update; each new arrow's Start
	/// clears it.
	/// </summary>
	public static bool canidestroymyself;

	// Use this for initialization
	void Start () {
		canidestroymyself = false;
		GameObject FindMissile = GameObject.FindGameObjectWithTag("Missile");

		target = FindMissile.transform;

		transform.Rotate(0, 0, 135);
	}
	
	// Update is called once per frame
	void Update () 
	{
		AdjustPosition ();
		destroyme ();
	}

	private void AdjustPosition ()
	{
			if (target != null) 
			{
				// Once the followed object is destroyed, Unity's null check fails and the arrow
				// stays put.
				transform.position = new Vector3(target.position.x, -13.5f, 0);
			}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == ("Missile")) {
		DestroyObject(gameObject);
		}
	}

	private void destroyme()
	{
		if (canidestroymyself == true) 
		{
			DestroyObject(gameObject);
		}
	}

}
