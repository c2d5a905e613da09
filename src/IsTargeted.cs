/*
 * Holds a public onTargeted flag that Start resets to false.
 */
using UnityEngine;

public class IsTargeted : MonoBehaviour {

	public bool onTargeted;

	
	void Start () {
		onTargeted = false;
	}
	

	void Update () {
	
	}
}
