/*
 * Hides five mode labels in Awake and reveals them in order. The waits add up, so they appear 1,
 * 3, 6, 10 and 15 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class ModesScript : MonoBehaviour {

	public dfRichTextLabel[] labels;

	/// <summary>
	/// labels needs at least five entries, or these lines throw.
	/// </summary>
	void Awake () {

		labels[0].IsVisible = false;
		labels[1].IsVisible = false;
		labels[2].IsVisible = false;
		labels[3].IsVisible = false;
		labels[4].IsVisible = false;

	}

	void Start () {

		StartCoroutine(waitAndCome());
		
	}
	
	void Update () {
	
	}

	private IEnumerator waitAndCome(){
		
		yield return new WaitForSeconds (1);
		labels[0].IsVisible=true;
		yield return new WaitForSeconds (2);
		labels[1].IsVisible=true;
		yield return new WaitForSeconds (3);
		labels[2].IsVisible=true;
		yield return new WaitForSeconds (4);
		labels[3].IsVisible=true;
		yield return new WaitForSeconds (5);
		labels[4].IsVisible=true;




		
	}


}
