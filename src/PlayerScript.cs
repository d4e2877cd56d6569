/*
 * Runs the player ship: movement with tilt, position clamping, bullets and missiles, contact
 * damage, death, energy regeneration, the shield and time-slow abilities, pause, alarm audio and
 * an autofire toggle. Update calls these in a fixed order: movement, then Fire (which clamps and
 * checks for death before shooting), then abilities and the time-slow countdown. HP, energy, score
 * and ability flags are static, so other scripts read and change them without a reference.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	//put your player's speed here.
	public int PlayerSpeed = 8; 
	
	public Transform explosion;
	
	public Collider other;
	
	public static float PlayerScore;
	
	public float healthBarLength;

	//MAX HP PLAYER SCRIPT
	public float PlayerMaxHP = 100f; //HERE <------	
	/// <summary>
	/// Not reset in Start; a new player object keeps whatever value this static already holds.
	/// </summary>
	public static float PlayerCurrentHP = 100f; //HERE <------

	//MAX ENERGY PLAYER
	private int MissileEnergyCost = 12;
	/// <summary>
	/// Spent 12 per missile and 50 per time slow, and held at 100 by the regeneration step.
	/// </summary>
	public static float PlayerEnergy = 30f;

	public Transform Spark; //SPARK

	//ENERGY SHIELD
	public Transform PausedText;
	private float EnergyRegen;
	public static bool isEnergyShieldActive;

	//TIME SLOW
	public static bool isTimeSlowActive;
	public static int TimeSlowCD; 
	public static int TimeSlowDuration = 450; //Time Slow Duration HERE

	public AudioClip TimeSlowAudio;

	public AudioClip Buzz;

	//WARNING SYSTEM
	public static bool AlarmCaliomu;

	// PAUSING SYSTEM
	public bool paused;

	// AUTO FIRE SHOOT
	private bool AutoFire;
	private float AutoFireCD = 0;
	/// <summary>
	/// AutoFireCD grows by the time scale each frame and a shot fires on the frame after it reaches
	/// 20, so about every 21 frames at normal speed, about 68 under time slow and never while
	/// paused.
	/// </summary>
	private float AutoFireInterval = 20;

	public Rigidbody bullet;

	public Rigidbody Missile;

	public GameObject energyShield;

	// Use this for initialization
	void Start () {
		healthBarLength = Screen.width / 2;
	}

	// Update is called once per frame
	void Update () {
		MoveShip ();
		Fire ();
		AbilityChecker ();
		SlowMotionChecker ();
		PlayAlarm ();
		AutoFireEnable ();
	}

	void OnGUI() {
		GUI.Label (new Rect(530,10,100,20), "Score : " + PlayerScore);

	}

	
	//MOVEMENT SYSTEM
	public void MoveShip() {
		
		
		float translation = PlayerSpeed* Input.GetAxis("Horizontal") * Time.deltaTime;
		transform.Translate(Vector3.right* translation);
		
		float yTranslation = PlayerSpeed* Input.GetAxis("Vertical") * Time.deltaTime;
		transform.Translate(Vector3.up * yTranslation);
		
		
		
	// Each press tilts the ship 35 degrees and raises speed to 10, and the matching release undoes
	// both. If both keys are held, releasing one already drops speed back to 8.
	if (Input.GetKeyDown("d"))
		{
			gameObject.transform.Rotate(0, -35, 0);
			PlayerSpeed = 10;
		}
		
	if (Input.GetKeyUp("d"))
		{
			gameObject.transform.Rotate(0, 35, 0);
			PlayerSpeed = 8;
		}
		
	if (Input.GetKeyDown("a"))
		{
			gameObject.transform.Rotate(0, 35, 0);
			PlayerSpeed = 10;
		}
		
	if (Input.GetKeyUp("a"))
		{
			gameObject.transform.Rotate(0, -35, 0);
			PlayerSpeed = 8;
		}
	
	}
	
	
	public void ZCorrection()
	{
		
		// Flattens z to 0 and clamps x to [-11.6, 13] and y to [-13, 4.7]. Fire calls it after
		// MoveShip, so an overshoot is pulled back in the same frame.
		transform.position = new Vector3(transform.position.x,transform.position.y,0);
		if(transform.position.x > 13)
		{
			transform.position = new Vector3(13,transform.position.y,0);
		}
		if(transform.position.x < -11.6)
		{
			transform.position = new Vector3(-11.6f,transform.position.y,0);
		}
		if(transform.position.y < -13)
		{
			transform.position = new Vector3(transform.position.x,-13,0);
		}
		if(transform.position.y > 4.7)
		{
			transform.position = new Vector3(transform.position.x,4.7f,0);
		}
		
	}
	
	
	private void Fire() 
	{
		ZCorrection();
		// Destroy takes effect at the end of the frame, so a dead ship can still fire this frame.
		Mialive();

			// Space fires once per press and is ignored while autofire is on.
			if (Input.GetKeyDown(KeyCode.Space) && paused == false && AutoFire == false) {
				Instantiate(bullet, transform.position, transform.rotation);
			
			
			
			}
				if (AutoFire == true) {
			Debug.Log("autofire = true");
						if (AutoFireCD >= AutoFireInterval){
							Debug.Log("cd doldu");
							Instantiate(bullet, transform.position, transform.rotation);
							AutoFireCD = 0;
						} else {
						AutoFireCD = AutoFireCD + Time.timeScale;
						}
				
				}

			if (Input.GetKeyDown(KeyCode.Q) && paused == false) {
			
				// From 30 energy, presses leave 18, then 6, then the third press only buzzes.
				if (PlayerEnergy >= MissileEnergyCost) 
				{
					PlayerEnergy-=MissileEnergyCost;
					Instantiate(Missile, transform.position, transform.rotation);
				}
			else 
				{
					AudioSource.PlayClipAtPoint(Buzz, transform.position);
				}
			
		}
	}
	
	/// <summary>
	/// Contact damage is 20 from basic ships or "Enemy" tags and 30 from advanced ships.
	/// </summary>
	void OnTriggerEnter(Collider other)

	{
						if (other.gameObject.tag == "EnemyBasicShip") 
						{
								AddjustCurrentHealth (-20);
						}
						if (other.gameObject.tag == "Enemy") {
				AddjustCurrentHealth (-20);
				}
						
						if (other.gameObject.tag == "EnemyAdvanced") {
								AddjustCurrentHealth (-30);
						}
		
	}
	
	public void AddjustCurrentHealth (int adj)
	{
		// HP isn't capped here; Mialive clamps it to the maximum on the next Fire call, e.g. 95
		// plus 20 becomes 100.
		PlayerCurrentHP += adj;
		// Only damage spawns a spark; healing adds HP silently.
		if (adj < 0) {
						Instantiate (Spark, transform.position, transform.rotation);
		}


		
	}
	
	
	public void Mialive ()
	{
		
		// Zero or negative HP explodes and destroys the ship; anything above PlayerMaxHP is
		// clamped.
		if (PlayerCurrentHP < 0 || PlayerCurrentHP == 0) 
		{
				// Instantiate exploding object.
				Instantiate(explosion, transform.position, transform.rotation);
				
				// Destroy self
				Destroy(gameObject);
				

				}

		else if (PlayerCurrentHP > PlayerMaxHP) 
		{
			PlayerCurrentHP = PlayerMaxHP;
		}
		
	}



	public void AbilityChecker ()
	{
		if (Input.GetKeyDown (KeyCode.F)) 
		{
				// Both abilities are mutually exclusive and blocked while paused. No shield energy
				// is subtracted in this method.
				if (PlayerEnergy >= EnergyShieldScript.EnergyCost && isEnergyShieldActive == false && isTimeSlowActive == false && paused == false) 
				{
					isEnergyShieldActive = true;

					Instantiate (energyShield, transform.position, transform.rotation);				
				} else 
				{
					AudioSource.PlayClipAtPoint(Buzz, transform.position);
				}
		}
		if (Input.GetKeyDown (KeyCode.E)) 
		{
				if (PlayerEnergy >= 50f && isTimeSlowActive == false && isEnergyShieldActive == false && paused == false) 
				{
					AudioSource.PlayClipAtPoint (TimeSlowAudio, transform.position);
					isTimeSlowActive = true;
					// Time scale 0.3 also slows every counter here and in the spawners that adds
					// Time.timeScale per frame.
					Time.timeScale = 0.3f;
					PlayerEnergy-=50;
				}
				else {
					AudioSource.PlayClipAtPoint(Buzz, transform.position);
				}
		}
		if (Input.GetKeyDown (KeyCode.P)) {

			PauseGame ();

				}

		// At time scale 1 the counter takes 30 frames to reach 30 and the next frame adds 1
		// energy, so 1 point per 31 frames. At 100 or above, the counter isn't reset, so
		// regeneration resumes on the first frame energy drops below 100.
		if (EnergyRegen >= 30) 
		{
				if (PlayerEnergy >= 100) 
				{
					PlayerEnergy=100;
				} 
				else 
				{
					PlayerEnergy+=Time.timeScale;
					EnergyRegen=0;
				}
		}
		else {
			EnergyRegen+=Time.timeScale;		
			}
		}



	private void SlowMotionChecker ()
	{
		if (isTimeSlowActive == true && paused == false)
		{
			// The cooldown counts whole frames regardless of time scale but not while paused, so
			// time slow lasts 450 unpaused frames.
			if (TimeSlowCD >= TimeSlowDuration) 
			{
				isTimeSlowActive = false;
				Time.timeScale = 1f;
				TimeSlowCD = 0;
			}
			else
			{
				TimeSlowCD++;
			}
		}
	}

	private void PlayAlarm ()
	{
			// AlarmCaliomu is static, so setting it anywhere turns this ship's AudioSource on or
			// off on the next frame.
			if (AlarmCaliomu == true) 
			{
				audio.enabled = true;
			} else 
			{
				gameObject.audio.enabled = false;
			}
	}

	private void PauseGame ()
	{
		if (paused == false) 
		{	
			// Time scale 0 stops deltaTime-based movement and every counter that adds
			// Time.timeScale.
			Time.timeScale = 0;
			paused = true;
			PausedText.renderer.enabled = true;
		}
		else if (paused == true)
		{
			// Resuming during time slow goes back to its speed.
			Time.timeScale = isTimeSlowActive ? 0.3f : 1;
			paused = false;
			PausedText.renderer.enabled = false;
		}

	}

	private void AutoFireEnable ()
	{
		// Each Numlock press flips autofire; while on, Fire shoots on its own timer.
		if (Input.GetKeyDown (KeyCode.Numlock) && AutoFire == false ) 
		{
			AutoFire = true;
		} else if (Input.GetKeyDown (KeyCode.Numlock) && AutoFire == true) 
		{
			AutoFire = false;
		}


	}


	}
