/*
 * Component with empty Start and Update hooks that does nothing at runtime.
 */
using UnityEngine;

public class Soundmanger : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
