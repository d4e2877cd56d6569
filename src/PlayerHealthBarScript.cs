/*
 * Resizes a GUI texture bar each frame from PlayerScript's static values, picking HP or energy by
 * the GameObject's name; only the inset width changes.
 */
using UnityEngine;

public class PlayerHealthBarScript : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	

	}

	// Update is called once per frame
	void Update () {
		AdjustHpBar ();
	
	}

	private float width;

	private float energyWidth;

	private void AdjustHpBar ()
	{
		if (this.gameObject.name == "PlayerHealthBar") {
			width = PlayerScript.PlayerCurrentHP;
			guiTexture.pixelInset = new Rect (guiTexture.pixelInset.x, guiTexture.pixelInset.y, width, guiTexture.pixelInset.height);
	}
		else if (this.gameObject.name == "PlayerEnergyBar") {
			// Energy maps to 0.63 pixels per point, e.g. 100 energy gives 63 px, while HP maps one
			// to one (100 HP is 100 px).
			energyWidth = PlayerScript.PlayerEnergy*0.63f;
			guiTexture.pixelInset = new Rect (guiTexture.pixelInset.x, guiTexture.pixelInset.y, energyWidth, guiTexture.pixelInset.height);
		}

	}



}
