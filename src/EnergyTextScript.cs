/*
 * Writes the player's current energy, followed by " / 100", into this object's GUIText every
 * frame.
 */
using UnityEngine;

public class EnergyTextScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		UpdateText();
	}
	
	private void UpdateText(){
		gameObject.guiText.text = PlayerScript.PlayerEnergy + " / 100";
	}
}
