/*
 * Spawns the player's jet when a level loads, using the plane name that the selection screen
 * stored in the static planeSelection2.planeSelectedForPlaying. It then wires the flight camera's
 * engine sound and view target to that jet. Everything happens in Awake, so the jet and camera
 * setup exist before other scripts' Start runs.
 */
using UnityEngine;
public class PlayerPlaneInstansiationOnStartOfPlayingAnyLevel : MonoBehaviour {
	public GameObject[] jets;
	public AudioClip[] jetSounds;
	void Awake()
	{
		GameObject.Find ("BackgroundSound").GetComponent<AudioSource>().volume=0.7f;

		// Names map to indices as Bird 0, Old 1, Alien 2, F16 3, Mirage 4, so jets and jetSounds
		// must keep that same order. If the name matches none of the five, no jet spawns and the
		// camera keeps whatever clip it already had.
		if (planeSelection2.planeSelectedForPlaying.Equals("Bird")) {
						
			Instantiate (jets[0], Vector3.zero, Quaternion.identity);
			GameObject.Find("FlightCamera").GetComponent<AudioSource>().clip=jetSounds[0];
			
			GameObject.Find("CockpitOutside").GetComponent<dfButton>().IsVisible=false;
						
		} 

		if (planeSelection2.planeSelectedForPlaying.Equals("Old")) {

			Instantiate (jets[1], Vector3.zero, Quaternion.identity);
			GameObject.Find("FlightCamera").GetComponent<AudioSource>().clip=jetSounds[1];
			
			GameObject.Find("CockpitOutside").GetComponent<dfButton>().IsVisible=true;
			GameObject.Find("RocketFire").GetComponent<dfButton>().IsVisible=false;
						
		} 
	
		if (planeSelection2.planeSelectedForPlaying.Equals("Alien")) {
			
			Instantiate (jets[2], Vector3.zero, Quaternion.identity);
			GameObject.Find("FlightCamera").GetComponent<AudioSource>().clip=jetSounds[2];
			GameObject.Find("CockpitOutside").GetComponent<dfButton>().IsVisible=false;
						
		} 
		
		if (planeSelection2.planeSelectedForPlaying.Equals("F16")) {

			Instantiate (jets[3], Vector3.zero, Quaternion.identity);
			GameObject.Find("FlightCamera").GetComponent<AudioSource>().clip=jetSounds[3];
			GameObject.Find("CockpitOutside").GetComponent<dfButton>().IsVisible=true;
		}	
		
		if (planeSelection2.planeSelectedForPlaying.Equals("Mirage")) {
			
			Instantiate (jets[4], Vector3.zero, Quaternion.identity);
			GameObject.Find("FlightCamera").GetComponent<AudioSource>().clip=jetSounds[4];
			GameObject.Find("CockpitOutside").GetComponent<dfButton>().IsVisible=false;
		}	
		
		
		GameObject.Find ("FlightCamera").GetComponent<AudioSource> ().volume = 0.1f;
		GameObject.Find ("FlightCamera").GetComponent<AudioSource> ().Play ();
		// The target is found by the Player tag, so the spawned jet prefab must carry that tag;
		// Instantiate has already run earlier in this same call.
		GameObject.Find ("FlightCamera").GetComponent<FlightView> ().Target = GameObject.FindGameObjectWithTag("Player");
		
	}
	void Start () {
		
	}
	void Update () {
		
	}

}
