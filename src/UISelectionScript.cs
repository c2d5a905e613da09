/*
 * Hides the UI roots of the three modes that were not chosen, based on the static mode flags set
 * in the main menu. It runs in Awake so that the other panels are gone before the first frame.
 */
using UnityEngine;
public class UISelectionScript : MonoBehaviour {
	void Awake()
	{
		// GameObject.Find returns only active objects, so each named root must still be active
		// when this runs.
		if(ModesStaticVariables.ModernSelected)
		{
			GameObject.Find("InvasionUI").SetActive(false);
			GameObject.Find("ClassicUI").SetActive(false);
			GameObject.Find("BlendUI").SetActive(false);
		}
		if(ModesStaticVariables.ClassicSelected)
		{
			GameObject.Find("ModernUI").SetActive(false);
			GameObject.Find("InvasionUI").SetActive(false);
			GameObject.Find("BlendUI").SetActive(false);
		}
		if(ModesStaticVariables.InvasionSelected)
		{
			GameObject.Find("ModernUI").SetActive(false);
			GameObject.Find("ClassicUI").SetActive(false);
			GameObject.Find("BlendUI").SetActive(false);
			
		}
		if(ModesStaticVariables.BlendSelected)
		{
			GameObject.Find("ModernUI").SetActive(false);
			GameObject.Find("InvasionUI").SetActive(false);
			GameObject.Find("ClassicUI").SetActive(false);
			
		}
	}
	void Start () {
		
	}
	void Update () {
		
	}
}
