/*
 * Starts the ad SDK and prefetches three ad types. On Escape it pauses the game, raises and shows
 * the quit panel with its tweens, mutes every AudioSource and shows an ad.
 */
using UnityEngine;
using System.Collections;

public class EscapeButtonForZeroAndOne : MonoBehaviour {



	void Start () {

		// Ads are fetched here so they may be ready by the time Escape is pressed.
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.fetch ("default");
		HZIncentivizedAd.fetch ("default");
		HZVideoAd.fetch ("default");

	}
	

	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale=0f;

			// The panel's ZOrder is set per scene, 8 in scene 0 and 9 in scene 1; in any other
			// scene it is left as is.
			if(Application.loadedLevel==0){
				
				GameObject.Find("QuitPanelLevel1Zero").GetComponent<dfPanel>().ZOrder=8;
				
			}
			if(Application.loadedLevel==1){
				
				GameObject.Find("QuitPanelLevel1Zero").GetComponent<dfPanel>().ZOrder=9;
				
			}

			GameObject.Find("QuitPanelLevel1Zero").GetComponent<dfPanel>().Opacity=1f;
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
			
			AudioSource[] objs =FindObjectsOfType<AudioSource>();
			for (int i=0;i<objs.Length;i++)
			{
				objs[i].mute=true;
			
			}
			StartCoroutine(adds());

			// Uses the same fallback order as the in-game quit panel; the video ad is shown
			// without a check.
			if(HZInterstitialAd.isAvailable ("default")){
				HZInterstitialAd.show ("default");
			}else if(HZIncentivizedAd.isAvailable ("default")){
				HZIncentivizedAd.show ("default");
			}else{
				HZVideoAd.show ("default");				
			}
	
		}
		
	}

	private IEnumerator adds(){
		
		yield return new WaitForSeconds (0.2f);
		
	}


}
