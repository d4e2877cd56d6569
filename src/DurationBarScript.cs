/*
 * Shows a GUI bar while the energy shield or time slow is active and hides it otherwise. Its width
 * shrinks as the matching static counter rises.
 */
using UnityEngine;

public class DurationBarScript : MonoBehaviour {

	void Start () {
	
		guiTexture.enabled = false;
	
	}
	
	void Update () {
		
		ShowDuration();
	
	}
	
	private void ShowDuration(){
		if(PlayerScript.isEnergyShieldActive){
			guiTexture.enabled = true;
			
			if(EnergyShieldScript.cooldown < EnergyShieldScript.Duration){
				// The width falls from 100 by half the shield counter, so a counter of 100 gives a
				// width of 50.
				float f = 100f - (EnergyShieldScript.cooldown / 2);
				guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, guiTexture.pixelInset.y, f , guiTexture.pixelInset.height);

			}
		}
		else if(PlayerScript.isTimeSlowActive){
			guiTexture.enabled = true;
			
			if(PlayerScript.TimeSlowCD <= PlayerScript.TimeSlowDuration){
				// Time slow shrinks the bar more slowly: a counter of 225 divided by 4.5 gives a
				// width of 50.
				float f = 100f - (PlayerScript.TimeSlowCD/4.5f);
				guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, guiTexture.pixelInset.y, f , guiTexture.pixelInset.height);

			}
		}
		else{
			guiTexture.enabled = false;
		}
	}
}
