/*
 * Writes PlayerScript.PlayerCurrentHP, followed by " / 100", into this object's GUIText every
 * frame.
 */
using UnityEngine;

public class HpTextScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		UpdateText();
	}
	
	private void UpdateText(){
		gameObject.guiText.text = PlayerScript.PlayerCurrentHP + " / 100";
	}
}
