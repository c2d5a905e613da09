/*
 * Plays a click sound, then loads scene 0 when this back control is released, with both screen
 * buttons locked meanwhile.
 */
using UnityEngine;
using System.Collections;

public class BackButtonToMainMenuFormSelection : MonoBehaviour {

	public AudioClip buttonSound;

	
	void Awake () {

		buttonSound = (AudioClip)Resources.Load("ButtonPress",typeof(AudioClip));
		audio.clip = buttonSound;
		
	}

	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
	{

	}
	
	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
	{
		// Both buttons are disabled first so another press can't start a second scene load while
		// the click plays.
		GameObject.Find("Begin").GetComponent<dfButton>().IsEnabled=false;
		GameObject.Find("BackButtonFormSelectionTOMainMenu").GetComponent<dfButton>().IsEnabled=false;
		StartCoroutine(Sound());
	}

	private IEnumerator Sound(){

		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel(0);

	}
	


}
