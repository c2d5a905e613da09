using UnityEngine;

public class ModesStaticVariables : MonoBehaviour {

	public static bool ModernSelected, ClassicSelected, InvasionSelected,BlendSelected;

	void Start () {
		bool temp=false;
		BlendSelected=temp;
		InvasionSelected=temp;
		ClassicSelected =temp;
		ModernSelected=temp;
	}
	

	void Update () {
	
	}
}
