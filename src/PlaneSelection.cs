/*
 * Turns a click on one of five plane controls into a single chosen plane. On mouse down, the
 * clicked control's name decides which of five flags on the planeSelection2 component of the "UI
 * Camera" object becomes true, and the other four are set false. Names other than Plane1 to Plane5
 * leave the flags as they were.
 */
using UnityEngine;

public class PlaneSelection : MonoBehaviour {

	/// <summary>
	/// The checks are separate ifs rather than else-ifs, but each compares against a different
	/// name, so at most one branch runs per click.
	/// </summary>
	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
	{		
		// Each branch writes all five flags so that a new pick clears the earlier one; for
		// example, Plane4 after Plane1 sets F16 false and Mirage true.
		if(control.name == "Plane1")
		{
			// F16 飞机
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Bird = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Old = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Mirage = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().F16 = true;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().alien = false;
		}
		
		// Plane2 selects Old.
		if(control.name == "Plane2")
		{
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Bird = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Old = true;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Mirage = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().F16 = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().alien = false;
		}
		
		// Plane3 selects Bird.
		if(control.name == "Plane3")
		{
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Bird = true;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Old = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Mirage = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().F16 = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().alien = false;
		}
		
		if(control.name == "Plane4")
		{
			// 幻影2000 飞机
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Bird = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Old = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Mirage = true;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().F16 = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().alien = false;
		}
		
		if(control.name == "Plane5")
		{
			// ufo 飞碟
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Bird = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Old = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().Mirage = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().F16 = false;
			GameObject.Find("UI Camera").GetComponent<planeSelection2>().alien = true;
		}
	}

	
	/// <summary>
	/// Releasing the mouse changes nothing, because the choice is made on press alone.
	/// </summary>
	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
	{
	
	}
}
