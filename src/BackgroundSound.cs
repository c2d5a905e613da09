/*
 * Keeps one background music object alive across scene loads and sets its volume each frame. It is
 * lowered while other sounds play in scenes 0 and 1, and lowest while any Explosion-tagged object
 * is sounding.
 */
using UnityEngine;

public class BackgroundSound : MonoBehaviour {


	void Awake () {
		DontDestroyOnLoad (this.gameObject);
		// If a copy was carried over from an earlier scene, this newly loaded one destroys itself.
		if (FindObjectsOfType (GetType ()).Length > 1) {
			Destroy (gameObject);
		}

	
		
	}


	void Start () {
		
	}
	

	void Update () {

		if ((Application.loadedLevel == 1)||(Application.loadedLevel ==0)) {

			AudioSource[] objs =FindObjectsOfType<AudioSource>();
			for (int i=0;i<objs.Length;i++)
			{
				if (objs[i].isPlaying && objs[i] != this.GetComponent<AudioSource>())
				{
					this.GetComponent<AudioSource>().volume=0.4f;
					break;
				}
				this.GetComponent<AudioSource>().volume=0.8f;
			}

		}


		// When Explosion-tagged objects exist, this loop's result replaces the volume set above.
		GameObject[] explosions=GameObject.FindGameObjectsWithTag("Explosion");
		for (int i=0;i<explosions.Length;i++){
			if(explosions[i].GetComponent<AudioSource>().isPlaying){
				this.GetComponent<AudioSource>().volume=0.1f;
				break;
			}
			this.GetComponent<AudioSource>().volume=0.8f;
		}




	}


}
