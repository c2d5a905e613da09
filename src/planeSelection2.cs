/*
 * Per-plane flags and one shared static name of the chosen plane, empty at first.
 */
using UnityEngine;

public class planeSelection2 : MonoBehaviour {

	public bool Bird, F16, Old, Mirage, alien;
	public static string planeSelectedForPlaying = "";

}
