/*
 * Handles the in-game quit panel, the game-over panel and an on-screen marker over the player's
 * current missile target. Update refreshes the static playerHealth from the Player's DamageManager
 * and opens the quit panel on Escape. Once health reaches zero, it mutes the flight camera and
 * starts waitForSec, which sets check a second later so the next Update shows the Game Over panel.
 * Both panels are followed by an ad, trying interstitial, then incentivized, then video.
 */
using UnityEngine;
using System.Collections;

public class EscapeButton : MonoBehaviour {

	/// <summary>
	/// Static, so other scripts can read the latest value; Start needs a Player-tagged object to
	/// exist.
	/// </summary>
	public static int playerHealth;
	/// <summary>
	/// Limits the death handling to a single run, even though health stays at or below zero on
	/// later frames.
	/// </summary>
	bool onlyOnce;
	public bool check;
	public dfSprite indicator;

	void Awake () {
		
		onlyOnce = check= false;
		GameObject.Find("QuitPanel").GetComponent<dfPanel> ().Opacity = 0;

		indicator.IsVisible = false;
	}


	void Start () {
		playerHealth=GameObject.FindGameObjectWithTag("Player").GetComponent<DamageManager>().HP;
	}
	

	void Update () {

		// Skipped once the Player object is gone, which leaves the last value read in place.
		if (GameObject.FindGameObjectWithTag ("Player")) {
		
						playerHealth = GameObject.FindGameObjectWithTag ("Player").GetComponent<DamageManager> ().HP;
				}
		

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// A time scale of zero pauses physics and scaled-time waits until something sets it
			// back.
			Time.timeScale=0f;
			
			GameObject.Find("QuitPanel").GetComponent<dfPanel>().Opacity=1f;
			GameObject.Find("QuitPanelInner").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("QuitPanelInner").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("QuitBackgroundTexture").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("QuitBackgroundTexture").GetComponent<dfTweenGroup>().Tweens[1].Play();

			GameObject.Find("Yes").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("Yes").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("No").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("No").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("Quit").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("Quit").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("QuitLabel").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("QuitLabel").GetComponent<dfTweenGroup>().Tweens[1].Play();
			
			GameObject.Find("MainMenupanel").GetComponent<dfPanel>().Opacity=0;
			// Every AudioSource in the scene is muted, not paused.
			AudioSource[] objs =FindObjectsOfType<AudioSource>();
			for (int i=0;i<objs.Length;i++)
			{
				objs[i].mute=true;

		
			}


			// The video ad is shown without an availability check when neither of the others is
			// ready.
			if(HZInterstitialAd.isAvailable ("default")){
				HZInterstitialAd.show ("default");
			}else if(HZIncentivizedAd.isAvailable ("default")){
				HZIncentivizedAd.show ("default");
			}else{
				HZVideoAd.show ("default");		
				
			}

			
		}




		// With health at or below zero, the Game Over panel follows after the one-second delay in
		// waitForSec.
		if (playerHealth<=0 && !onlyOnce) {
			GameObject.Find("FlightCamera").GetComponent<AudioSource>().mute=true;
			onlyOnce=true;
			StartCoroutine(waitForSec());

		}

		if (check) { 

			GameObject.Find("PausePanel").GetComponent<dfPanel>().Opacity=1f;
			GameObject.Find("PauseBackgroundTexture").GetComponent<dfTextureSprite>().Opacity=1f;
			
			GameObject.Find("PausePanelInner").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("PausePanelInner").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("PauseBackgroundTexture").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("PauseBackgroundTexture").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("Resume").GetComponent<dfTweenGroup>().Tweens[2].Play();
			GameObject.Find("Resume").GetComponent<dfTweenGroup>().Tweens[3].Play();
			GameObject.Find("Restart").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("Restart").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("MainMenu").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("MainMenu").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("LabelGameOverOrPause").GetComponent<dfRichTextLabel>().Text="Game Over";
			GameObject.Find("LabelGameOverOrPause").GetComponent<dfTweenGroup>().Tweens[0].Play();
			GameObject.Find("LabelGameOverOrPause").GetComponent<dfTweenGroup>().Tweens[1].Play();
			GameObject.Find("MainMenupanel").GetComponent<dfPanel>().Opacity=0;
			
			// Cleared right away so the panel setup and the ad run on one frame only.
			check=false;	

			if(HZInterstitialAd.isAvailable ("default")){
				HZInterstitialAd.show ("default");
			}else if(HZIncentivizedAd.isAvailable ("default")){
				HZIncentivizedAd.show ("default");
			}else{
				HZVideoAd.show ("default");				
			}

		}

		// The marker is shown only for planes other than "Old", and only while a Player exists.
		if (planeSelection2.planeSelectedForPlaying != "Old" && GameObject.FindGameObjectWithTag ("Player")) {
		
			if(GameObject.FindGameObjectWithTag("Player").GetComponent<missileControl>().closestTarget!=null){
				indicator.IsVisible=true;
				indicator.RelativePosition = indicator.GetManager().WorldPointToGUI(GameObject.FindGameObjectWithTag("Player").GetComponent<missileControl>().closestTarget.transform.position);
				// Shifts by half the sprite size so it is centered on the target: a 40×40 sprite
				// at GUI point (200, 150) is placed at (180, 130).
				indicator.RelativePosition = new Vector3(indicator.RelativePosition.x - indicator.Width / 2, indicator.RelativePosition.y - indicator.Height / 2, indicator.RelativePosition.z);
				
			}else{
			
				indicator.IsVisible=false;
			}
		
		}

	}





	private IEnumerator waitForSec(){
		yield return new WaitForSeconds (1);

		check=true;
	


	}

	private IEnumerator adds(){
		
		yield return new WaitForSeconds (0.2f);

	}


	private IEnumerator adds2(){
		
		yield return new WaitForSeconds (0.2f);

		
	}






}
