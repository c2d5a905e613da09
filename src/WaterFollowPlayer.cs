/*
 * Keeps this object under the player horizontally, copying x and z every frame while keeping its
 * own height.
 */
using UnityEngine;
public class WaterFollowPlayer : MonoBehaviour {
	private GameObject player;
	void Start () {
		
		player =GameObject.FindGameObjectWithTag("Player");  
	}
	void Update () {
		if(player)
		transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z);  
	}
}
