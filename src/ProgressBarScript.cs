/*
 * Handles clicks on the menu and pause buttons, recording the chosen game mode and plane in static
 * fields and then loading the next scene asynchronously behind a progress bar. Each load coroutine
 * starts LoadLevelAsync with scene activation held back, and Update copies the load progress into
 * the bar. Once progress reaches 0.9, load_done fills the bar and then lets the scene activate.
 * The scene indices used are 0 for the main menu, 1 for the selection screen and 2 to 5 for the
 * four modes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ProgressBarScript :MonoBehaviour
{
	AsyncOperation async;
	public dfProgressBar p1;
	public AudioClip buttonSound;
	public void Awake()
	{
		p1.IsVisible=false;
		// The press sound is loaded from Resources by name and assigned only when this object has
		// an AudioSource; the mode coroutines later play it through audio and wait for its length.
		buttonSound=(AudioClip)Resources.Load("ButtonPress", typeof(AudioClip));
		if(GetComponent<AudioSource>())
		{
		audio.clip=buttonSound;
		}
	}
	public void Start()
	{		
	}
	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
    {
		p1.Opacity=1f;
	}
	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
    {
		// The mode flags are static, so they survive the change to the selection screen, where
		// Begin reads them.
		if (control.name == "Modern") {
			
			ModesStaticVariables.ModernSelected=true;
			StartCoroutine(SelectionPanel());
		}
		if (control.name == "Classic") {
			
			ModesStaticVariables.ClassicSelected=true;
			StartCoroutine(SelectionPanel());
		}
		if (control.name == "Invasion") {
			
			ModesStaticVariables.InvasionSelected=true;
			StartCoroutine(SelectionPanel());
		}	
		
		if (control.name == "Blend") {
			
			ModesStaticVariables.BlendSelected=true;
			StartCoroutine(SelectionPanel());
		}	
		
		if (control.name == "Begin") {
			GameObject.Find ("Begin").GetComponent<dfButton> ().IsEnabled = false;
			GameObject.Find ("MissionBriefing").GetComponent<dfButton> ().IsEnabled = false;
			GameObject.Find ("BackButtonFormSelectionTOMainMenu").GetComponent<dfButton> ().IsEnabled = false;
			
			// The checks run in the order Bird, F16, Old, Mirage, alien, so if several flags are
			// set the last one wins: Bird and Mirage both true gives Mirage.
			if(GameObject.Find ("UI Camera").GetComponent<planeSelection2> ().Bird)
			{
				planeSelection2.planeSelectedForPlaying="Bird";
			}

			if(GameObject.Find ("UI Camera").GetComponent<planeSelection2> ().F16)
			{
				planeSelection2.planeSelectedForPlaying="F16";
			}

			if(GameObject.Find ("UI Camera").GetComponent<planeSelection2> ().Old)
			{
				planeSelection2.planeSelectedForPlaying="Old";
			}

			if(GameObject.Find ("UI Camera").GetComponent<planeSelection2> ().Mirage)
			{
				planeSelection2.planeSelectedForPlaying="Mirage";
			}	
			
			if(GameObject.Find ("UI Camera").GetComponent<planeSelection2> ().alien)
			{
				planeSelection2.planeSelectedForPlaying="Alien";
			}
			
			if(ModesStaticVariables.ModernSelected)
			{
				StartCoroutine(Modern());
			}
			if(ModesStaticVariables.ClassicSelected)
			{
				StartCoroutine(Classic());
			}
			if(ModesStaticVariables.InvasionSelected)
			{
				StartCoroutine(Invasion());
			}
			if(ModesStaticVariables.BlendSelected)
			{
				StartCoroutine(Blend());
			}
		}
		if(control.name=="Restart")
		{
			// Time scale is global and carries into the next scene, so it is set back to 1 before
			// loading; every AudioSource is also unmuted.
			Time.timeScale=1f;
			GameObject.Find ("PausePanel").GetComponent<dfPanel> ().IsEnabled = false;
			
			AudioSource[] allAudioSources = FindObjectsOfType<AudioSource> ();
			for (int counter=0; counter<allAudioSources.Length; counter++) {
				
				allAudioSources [counter].mute = false;
			}
		
			StartCoroutine(Reload());
		}
		if(control.name=="MainMenu")
		{
			Time.timeScale=1f;
			GameObject.Find ("PausePanel").GetComponent<dfPanel> ().IsEnabled = false;
			
			AudioSource[] allAudioSources = FindObjectsOfType<AudioSource> ();
			for (int counter=0; counter<allAudioSources.Length; counter++) {
				
				allAudioSources [counter].mute = false;
			}
		
			StartCoroutine(MainMenu());
		}
	}
	IEnumerator MainMenu()
	{
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(0);
		async.allowSceneActivation = false;
		yield return async;
	}
	IEnumerator Reload()
	{
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(Application.loadedLevel);
		async.allowSceneActivation = false;
		yield return async;
	}
	IEnumerator SelectionPanel()
	{	
		GameObject.Find ("MainPanel").GetComponent<dfPanel> ().IsEnabled = false;	
		GameObject.Find ("ModesButtonPanel").GetComponent<dfPanel> ().IsEnabled = false;	
		audio.Play ();
		// Waits for the full length of the press sound before the bar appears and the load begins.
		yield return(new WaitForSeconds(audio.clip.length));	
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(1);
		async.allowSceneActivation = false;
		// With allowSceneActivation false the operation does not finish, so this yield waits until
		// load_done or ActivateScene allows activation.
		yield return async;
	}
	IEnumerator Classic()
	{	
		
		audio.Play ();
		yield return(new WaitForSeconds(audio.clip.length));	
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(2);
		async.allowSceneActivation = false;
		yield return async;
	
	}
	IEnumerator Modern()
	{	
		audio.Play ();
		yield return(new WaitForSeconds(audio.clip.length));	
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(3);
		async.allowSceneActivation = false;
		yield return async;
		
	}
	IEnumerator Invasion()
	{
		audio.Play ();
		yield return(new WaitForSeconds(audio.clip.length));
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(4);
		async.allowSceneActivation = false;
		yield return async;
		
		
	}
	IEnumerator Blend()
	{
		audio.Play ();
		yield return(new WaitForSeconds(audio.clip.length));
		p1.IsVisible=true;
		async = Application.LoadLevelAsync(5);
		async.allowSceneActivation = false;
		yield return async;		
	}

	public void ActivateScene () {
		if (async != null) {
			async.allowSceneActivation = true;
		}
	}
	IEnumerator load_done() {
		yield return new WaitForSeconds(0.1f);
		p1.Value = 1f;
		yield return new WaitForSeconds(0.4f);
		if (async != null) {
			async.allowSceneActivation = true;
		}
	}
	void Update () {
		if (async != null && p1 != null) {
			
			// Unity stops reporting progress at 0.9 while activation is held back, so 0.9 marks
			// the point where loading is done and only activation remains.
			if (async.progress >= 0.9f) {
				StartCoroutine(load_done());
			}else{
				p1.Value = async.progress;
			}
		}
	}
	
}
