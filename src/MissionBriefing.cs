/*
 * Shows a mode-specific mission briefing when the MissionBriefing button is clicked. Press hides
 * three of the intro labels. Release disables the button and runs MissionBriefingSoundAndDetail,
 * which plays the click sound and then has OnMissionBriefing type the text into OnStartLabel at
 * one character per 0.05 s, before the button is enabled again. The typing sound is used only when
 * DetailsInPlaying on the Details object reports that its intro typing has finished.
 */
using UnityEngine;
using System.Collections;

public class MissionBriefing : MonoBehaviour {

	string details;
	public dfRichTextLabel OnStartLabel;
	char[] chDetails;
	public AudioClip typing;
	public AudioClip buttonSound;

	
	void Start () {
		buttonSound = (AudioClip)Resources.Load("ButtonPress",typeof(AudioClip));
		typing = (AudioClip)Resources.Load("LongTyping",typeof(AudioClip));
		audio.clip=buttonSound;
	}

	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
	{
		GameObject.Find("Richlabel2").GetComponent<dfRichTextLabel>().IsVisible=false;
		GameObject.Find("Richlabel3").GetComponent<dfRichTextLabel>().IsVisible=false;
		GameObject.Find("Richlabel4").GetComponent<dfRichTextLabel>().IsVisible=false;
		// Resets the clip because an earlier briefing may have left the typing clip loaded.
		audio.clip=buttonSound;
	}

	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
	{

		GameObject.Find("MissionBriefing").GetComponent<dfButton>().IsEnabled=false;
		StartCoroutine(MissionBriefingSoundAndDetail());
			

	}
	

	private IEnumerator MissionBriefingSoundAndDetail(){
	
		chDetails=null;

		// Checks run Modern, Classic, Invasion, then Blend, so Blend wins if several flags are
		// set; one flag is expected to be set.
		if (ModesStaticVariables.ModernSelected) {
			details="Your Mission is to Destroy as Many Jet as Possible."+ 
				"Enemy is Entered Our Sea Limits  Illegally You have to Evacuate this"+
				" Area Which Truely Belong to Our Great Nation.";


		}

		if (ModesStaticVariables.ClassicSelected) {
			details="We are Going Through War and have already Lost Many of our Great Mens"+
				" so Your Mission is to Destroy as many Jets as You can so Enemy can get"+
				" Weaker.";
			
			
		}

		if (ModesStaticVariables.InvasionSelected) {
			details="Out of No Where We have Reported Some Alien Activity in Our Outer Space"+
				" and they are Destroying our Satellites Your Mission is to Attack Alien Space"+
				" Ships and Get them Out of Our Space.";
			
			
		}

		if (ModesStaticVariables.BlendSelected) {
			details="This Mode is Mixture of other 3 Modes."+
				"Your Mission is to Destroy Jets and Get Huges Scores and Kills"+
				" Remember Stay Sharp and Strong and Kill as May Enemies You Can.";
			
			
		}


		chDetails=details.ToCharArray();
		
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		// While the intro is still typing, no typing sound is started here, which leaves that loop
		// to the intro.
		if(GameObject.Find("Details").GetComponent<DetailsInPlaying>().startAudioDone)
		{
			audio.clip=typing;
			audio.loop=true;
			audio.Play();

		}
				OnStartLabel.Text=string.Empty;
		StartCoroutine(OnMissionBriefing());
		
		
		
	}
	
	private IEnumerator OnMissionBriefing(){
		
		for (int i=0;i<chDetails.Length;i++)
		{
			yield return new WaitForSeconds(0.05f);
			OnStartLabel.Text = OnStartLabel.Text + chDetails[i];
		}
		// Re-reads the intro flag, so the typing loop is stopped only when the intro is done.
		if (GameObject.Find ("Details").GetComponent<DetailsInPlaying> ().startAudioDone) {
				audio.loop = false;
				audio.Stop();
			}
		
		GameObject.Find("MissionBriefing").GetComponent<dfButton>().IsEnabled=true;
		
	}
	
	

	
	

}
