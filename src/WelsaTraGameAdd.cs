/*
 * Opens one of two fixed store pages in the system browser, chosen by the name of the clicked
 * control, a or b.
 */
using UnityEngine;
public class WelsaTraGameAdd : MonoBehaviour {

	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent)
    {
		if(control.name=="a" )
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.firstgame&hl=en");
		
		}
		if(control.name=="b" )
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.secondgame&hl=en");
		
		}
	}
}
