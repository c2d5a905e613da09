/*
 * Types a welcome message into OnStartLabel after a two-second delay. When the HowToPlay control
 * is released, it switches to a second label that types control instructions. Both texts use a
 * looping typing clip. buttonPressed tells OnStart that the instructions sequence now owns the
 * AudioSource, so the welcome typing no longer stops it.
 */
using UnityEngine;
using System.Collections;

public class HowToPlayButton : MonoBehaviour {
	
	private string howtoPlay;
	private string details;
	public dfRichTextLabel howToPlayLabel;
	public dfRichTextLabel OnStartLabel;
	private char[] chForHowToPlay;
	private char[] chDetails;
	public AudioClip typing;
	public AudioClip buttonSound;
	private bool buttonPressed;



	public void Start () {


		buttonSound = (AudioClip)Resources.Load("ButtonPress",typeof(AudioClip));
		typing = (AudioClip)Resources.Load("LongTyping",typeof(AudioClip));
		audio.clip=typing;
		howToPlayLabel.IsVisible=false;
		StartCoroutine(waitOnStartOfGame());


	
		
	}
	

	public void Update () {
	

	}



	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
	{
		// Reacts only to the control named HowToPlay; the button stays disabled until OnHowToPlay
		// finishes typing.
		if (control.name == "HowToPlay") {
			GetComponent<dfButton>().IsEnabled=false;
			howToPlayLabel.IsVisible=true;
			OnStartLabel.IsVisible=false;
			howToPlayLabel.Text=string.Empty;
			buttonPressed=true;
			StartCoroutine(HowToPlayButtonSoundAndDetail());


			}
	}

	private IEnumerator OnStart(){
		
		for (int i=0;i<chDetails.Length;i++)
		{
			yield return new WaitForSeconds(0.05f);
			OnStartLabel.Text = OnStartLabel.Text + chDetails[i];
		}
		// After the instructions start, the welcome typing keeps running into a hidden label and
		// must not stop the audio they now use.
		if(buttonPressed==false)
		{
			audio.loop=false;
		audio.Stop();
		}
		
	}

	private IEnumerator OnHowToPlay(){
		
		for (int i=0;i<chForHowToPlay.Length;i++)
		{
			yield return new WaitForSeconds(0.05f);
			howToPlayLabel.Text = howToPlayLabel.Text + chForHowToPlay[i];
		}
		audio.loop=false;
		audio.Stop ();
		GetComponent<dfButton>().IsEnabled=true;



	}

	private IEnumerator HowToPlayButtonSoundAndDetail(){
		
		// Stops whichever typing loop is playing before the click sound replaces the clip.
		if (buttonPressed == true) {
			audio.loop=false;
			audio.Stop ();		
		}
		audio.clip = buttonSound;
		GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds(audio.clip.length);

		howToPlayLabel.Text=string.Empty;
		chForHowToPlay = null;
		// Reusing details here does not affect the welcome typing, which already works from its
		// own chDetails copy.
		details = "Use Joystick to Control the Movement of Fighter Jet and"+ 
			" Tilt of Your Andriod Device To Control the Rotation of Fighter Jet."
			+"For Fire Each Weapeon has its Own Button.";
		chForHowToPlay = details.ToCharArray();
		audio.clip=typing;
		audio.loop=true;
		audio.Play ();
		StartCoroutine (OnHowToPlay ());
			
		}


	private IEnumerator waitOnStartOfGame(){
		
		chDetails=null;
				details = "Hello and Welcome To the Air Space Jet Fighter 3D."+
					"If You Waana Play the Game Tap Qucik Game Button and if you"+
					" Want to know How to Play the Game Tap How to Play Button and"+
					" if you Want to check out other Game Tap More Games.";
		chDetails=details.ToCharArray();
		
		yield return new WaitForSeconds(2);
		audio.loop=true;
		audio.Play();
		OnStartLabel.Text=string.Empty;
		StartCoroutine(OnStart());
		
		
		
	}
	
	
	
}
