/*
 * Draws on-screen Fire and Switch buttons that call the player's weapon controller.
 */
using UnityEngine;
public class PlayingControlsUI : MonoBehaviour {
	public GUIStyle[] Style;
	public Rect[]Postion;
	private float native_width = 1280f;
	private float native_height = 800f;
	void Start () {
		
	}
	void Update () {
	
	}
	void OnGUI () {
		// Scales the GUI from a 1280x800 layout to the real screen: on 1920x1200, rx = ry = 1.5,
		// so a Rect at x=100 is drawn at x=150.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1)); 
		// RepeatButton reports true on every frame it is held, which gives continuous fire; Switch
		// uses Button, so it acts once per click.
		if (GUI.RepeatButton(Postion[0],"Fire",Style[0]))
		{
				GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().flight.WeaponControl.LaunchWeapon();
		}	
			
		if (GUI.Button(Postion[1],"Switch",Style[1]))
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().flight.WeaponControl.SwitchWeapon();
		}	
		
	}
}
