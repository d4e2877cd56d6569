/*
 * Waits for any key press. After that, each frame it loads level 1 as soon as that level can be
 * streamed, and shows its streaming progress as a whole percent on both text meshes.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	// Variables
	public TextMesh text;
	public TextMesh text2;
	private bool loadenabled=false;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(Input.anyKeyDown){loadenabled =true;}
 
		if(loadenabled){
			
 
			if(Application.CanStreamedLevelBeLoaded(1)){ Application.LoadLevel(1);}
			// The cast truncates, so a progress of 0.999 shows 99.
			float prog=Application.GetStreamProgressForLevel(1)*100;
			text.text="LOADING..  % "+(int)prog;
			text2.text="LOADING..  % "+(int)prog;
		}
		
	}
	
	void OnGUI(){
		
	}
}
