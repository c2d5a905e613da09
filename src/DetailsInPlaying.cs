/*
 * Introduces the chosen game mode by revealing four labels one after another and typing a
 * mode-specific message into OnStartLabel with a looping typing sound. Awake hides the labels.
 * Start loads both clips from Resources and runs the reveal and typing coroutines side by side.
 * waitOnStartOfGame picks the text from the static mode flags and hands off to OnStart, which sets
 * startAudioDone once typing ends. MissionBriefing reads that flag before using its own typing
 * sound.
 */
using UnityEngine;
using System.Collections;

public class DetailsInPlaying : MonoBehaviour {

	string details;
	public dfRichTextLabel OnStartLabel;
	char[] chDetails;
	public AudioClip typing;
	public AudioClip buttonSound;
	/// <summary>
	/// Becomes true only after the intro text has finished typing and its sound has stopped.
	/// </summary>
	public bool startAudioDone;

	void Awake () {
		startAudioDone=false;
		GameObject.Find("Richlabel1").GetComponent<dfRichTextLabel>().IsVisible=false;
		GameObject.Find("Richlabel2").GetComponent<dfRichTextLabel>().IsVisible=false;
		GameObject.Find("Richlabel3").GetComponent<dfRichTextLabel>().IsVisible=false;
		GameObject.Find("Richlabel4").GetComponent<dfRichTextLabel>().IsVisible=false;

	}


	void Start () {

		buttonSound = (AudioClip)Resources.Load("ButtonPress",typeof(AudioClip));
		typing = (AudioClip)Resources.Load("LongTyping",typeof(AudioClip));
		audio.clip=typing;
	 	
		StartCoroutine(LabelsOnStartOneByOne());
		StartCoroutine(waitOnStartOfGame());
		

	}
	

	void Update () {


		
	}



	private IEnumerator waitOnStartOfGame(){
		
		chDetails=null;

		// Each matching flag overwrites details, so with several flags set the last check,
		// Invasion, wins; one flag is expected to be set.
		if (ModesStaticVariables.BlendSelected) {
			details="Welcome to the Blend Mode." +
				"Use Swipe Feature to See Other Planes Above if Available(5 Planes)."+
				"Tap on the Plane to Select The Plane."+
				"Press Begin Button To Play The Game."+
				"Press the Mission Briefing Button to See Mission Briefing.";
			
			
		}

		if (ModesStaticVariables.ModernSelected) {
			details="Welcome to the Modern Mode." +
				"Use Swipe Feature to See Other Planes Above if Available(3 Planes)."+
				"Tap on the Plane to Select The Plane."+
				"Press Begin Button To Play The Game."+
				"Press the Mission Briefing Button to See Mission Briefing.";
			
			
		}

		if (ModesStaticVariables.ClassicSelected) {
			details="Welcome to the Classic Mode." +
				"Use Swipe Feature to See Other Planes Above if Available(Only 1 Plane)."+
				"Tap on the Plane to Select The Plane."+
				"Press Begin Button To Play The Game."+
				"Press the Mission Briefing Button to See Mission Briefing.";
			
			
		}

		if (ModesStaticVariables.InvasionSelected) {
			details="Welcome to the Invasion Mode." +
				"Use Swipe Feature to See Other Planes Above if Available(4 Planes)."+
				"Tap on the Plane to Select The Plane."+
				"Press Begin Button To Play The Game."+
				"Press the Mission Briefing Button to See Mission Briefing.";
			
			
		}
		

		chDetails=details.ToCharArray();
		
		yield return new WaitForSeconds(0.5f);
		audio.loop=true;
		audio.Play();
		OnStartLabel.Text=string.Empty;
		StartCoroutine(OnStart());
		
		
		
	}
	
	private IEnumerator OnStart(){

		// One character every 0.05 s of scaled time, so a 100-character message takes at least 5
		// seconds to appear.
		for (int i=0;i<chDetails.Length;i++)
		{
			yield return new WaitForSeconds(0.05f);
			OnStartLabel.Text = OnStartLabel.Text + chDetails[i];
		}
		audio.loop=false;
		audio.Stop();
		startAudioDone=true;
		
	}
	
	IEnumerator  LabelsOnStartOneByOne() {

		// The waits add up, so the labels appear about 0, 0.5, 1.2 and 2.2 seconds after Start.
		GameObject.Find("Richlabel1").GetComponent<dfRichTextLabel>().IsVisible=true;
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Richlabel2").GetComponent<dfRichTextLabel>().IsVisible=true;
		yield return new WaitForSeconds(0.7f);
		GameObject.Find("Richlabel3").GetComponent<dfRichTextLabel>().IsVisible=true;
		yield return new WaitForSeconds(1);
		GameObject.Find("Richlabel4").GetComponent<dfRichTextLabel>().IsVisible=true;
		
	}





}
