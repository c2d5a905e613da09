/*
 * Turns this object each frame to face the Player-tagged object found at Start.
 */
using UnityEngine;

public class LookAtPlayerPlane : MonoBehaviour {

	GameObject player;
	void Start () {
	
		player=GameObject.FindGameObjectWithTag("Player");
	}
	

	void Update () {

		transform.LookAt(player.transform.position);

	}
}
