// Stand-in for the flight and combat kit the game's scripts call, written for this project (not the kit's
// code): hit points, weapons that switch and launch (a launch is a printed line) and a camera that follows.
using UnityEngine;

public class DamageManager : MonoBehaviour {
	public int HP = 100;
}

public class PlayerController : MonoBehaviour {
	public FlightSystem flight { get { return GetComponent<FlightSystem>(); } }
}

public class FlightSystem : MonoBehaviour {
	public WeaponController WeaponControl { get { return GetComponent<WeaponController>(); } }
}

public class WeaponController : MonoBehaviour {
	public string[] WeaponLists;
	public int CurrentWeapon;

	public void LaunchWeapon () { Debug.Log("Launch " + WeaponLists[CurrentWeapon]); }
	public void SwitchWeapon () { CurrentWeapon = (CurrentWeapon + 1) % WeaponLists.Length; }
}

// Keeps its camera behind and above the target, looking the way it flies.
public class FlightView : MonoBehaviour {
	public GameObject Target;

	void LateUpdate () {
		if (Target) {
			transform.rotation = Target.transform.rotation;
			transform.position = Target.transform.position + transform.rotation * new Vector3(0, 5, -20);
		}
	}
}
