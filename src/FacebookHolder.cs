/*
 * Initializes the Facebook SDK and runs a login-then-share flow. LogInCheck disables the main and
 * modes panels. They are enabled again when login fails or, after a successful login, when the
 * feed dialog calls back.
 */
using UnityEngine;

public class FacebookHolder : MonoBehaviour {
	
	void Awake(){


		FB.Init (SetInit, onHideUnity, null);
		

	}
	
	public void SetInit(){
		
		Debug.Log ("Facebook SDK Initalization Done");

	}
	
	public void onHideUnity(bool isGameShow) {

		
	}
	
	public void LogInCheck(){
		GameObject.Find("MainPanel").GetComponent<dfPanel>().IsEnabled=false;
		GameObject.Find("ModesButtonPanel").GetComponent<dfPanel>().IsEnabled=false;
		FB.Login ("email", CheckLoginSystem);

	}
	
	public void CheckLoginSystem (FBResult result) {
		if (FB.IsLoggedIn) {

			Share();

			// Requests the user's profile picture at 128×128 pixels, which is handed to
			// DealWithImage.
			FB.API (Util.GetPictureURL ("me", 128, 128), Facebook.HttpMethod.GET, DealWithImage);
		
		}
		else{
			GameObject.Find("MainPanel").GetComponent<dfPanel>().IsEnabled=true;
			GameObject.Find("ModesButtonPanel").GetComponent<dfPanel>().IsEnabled=true;
		}
	}

	public void DealWithImage(FBResult result){
	}

	public void Share() {
	
			// The panels stay disabled until LogCallback runs for this feed dialog.
			FB.Feed (
				"",
				"https://play.google.com/store/apps/details?id=com.example.skyfighter&hl=en",
				"Play it",
				"Check Out Guys!!!",
				"",
				"https://images.example/share-picture.png",
				"",
				"",
				"",
				"",
				null,
				LogCallback
				);
		
	}

	private void LogCallback(FBResult response)
	{
		GameObject.Find("MainPanel").GetComponent<dfPanel>().IsEnabled=true;
		GameObject.Find("ModesButtonPanel").GetComponent<dfPanel>().IsEnabled=true;
	}



}
