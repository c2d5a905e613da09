/*
 * Answers the quit dialog: Yes closes the application, while No plays tweens 2 and 3 on each of
 * six dialog objects, unmutes all audio and restores normal time.
 */
using UnityEngine;
public class YesNoscriptLevelOneZero : MonoBehaviour {

	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
    {
		if(control.name == "Yes" ) {

			Application.Quit();
		}
		if(control.name == "No") {
			
			// Each of these objects needs a dfTweenGroup with at least four tweens, since indices
			// 2 and 3 are played.
			GameObject.Find ("QuitPanelInner").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find ("QuitPanelInner").GetComponent<dfTweenGroup>().Tweens[3].Play();		
		
			GameObject.Find ("QuitBackgroundTexture").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find ("QuitBackgroundTexture").GetComponent<dfTweenGroup>().Tweens[3].Play();
		
			GameObject.Find ("Yes").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find ("Yes").GetComponent<dfTweenGroup>().Tweens[3].Play();
		
			GameObject.Find ("No").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find ("No").GetComponent<dfTweenGroup>().Tweens[3].Play();
		
			GameObject.Find ("Quit").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find ("Quit").GetComponent<dfTweenGroup>().Tweens[3].Play();
		
			GameObject.Find ("QuitLabel").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find ("QuitLabel").GetComponent<dfTweenGroup>().Tweens[3].Play();	
			
			AudioSource[] allAudioSources = FindObjectsOfType<AudioSource> ();
			
			for (int counter=0; counter<allAudioSources.Length; counter++) {
								
				allAudioSources[counter].mute=false;
			}
			
			// Sets time back to normal speed, 1, whatever it was while the dialog was open.
			Time.timeScale = 1f;

		}

	}
}
