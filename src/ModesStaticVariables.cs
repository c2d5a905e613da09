/*
 * Holds the four static mode flags that the intro and briefing scripts read; Start clears them
 * all.
 */
using UnityEngine;

public class ModesStaticVariables : MonoBehaviour {

	public static bool ModernSelected, ClassicSelected, InvasionSelected,BlendSelected;

	void Start () {
		BlendSelected=false;
		InvasionSelected=false;
		ClassicSelected =false;
		ModernSelected=false;
	}
	

	void Update () {
	
	}
}
