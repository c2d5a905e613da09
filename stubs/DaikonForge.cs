// Stand-in for the Daikon Forge GUI library, written for this project (not the library's code): the
// controls the game's scripts use, taps, tweens of Opacity in unscaled time, a touch joystick the host
// moves and world points placed on the GUI. Nothing is drawn.
using System;
using System.Linq;
using UnityEngine;

public class dfControl : MonoBehaviour {
	public bool IsVisible = true, IsEnabled = true;
	public float Opacity = 1, Width, Height;
	public int ZOrder;
	public Vector3 RelativePosition;
	// The click binding set in the editor.
	public Action Click;

	public dfGUIManager GetManager () { return FindObjectsOfType<dfGUIManager>()[0]; }

	// A tap reaches the control only while it and every control above it are visible and enabled.
	public void Tap () {
		for (Transform t = transform; t; t = t.parent) {
			dfControl c = t.GetComponent<dfControl>();
			if (c && !(c.IsVisible && c.IsEnabled)) return;
		}
		if (!gameObject.activeInHierarchy) return;
		var args = new dfMouseEventArgs();
		foreach (string message in new[] { "OnMouseDown", "OnMouseUp" })
			foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, message, this, args);
		if (Click != null) Click();
	}
}

public class dfButton : dfControl { }
public class dfPanel : dfControl { }
public class dfSprite : dfControl { }
public class dfTextureSprite : dfControl { }
public class dfRichTextLabel : dfControl { public string Text = ""; }
public class dfProgressBar : dfControl { public float Value; }
public class dfMouseEventArgs { }

public class dfTween {
	public float StartValue, EndValue, Length = 0.3f;
	internal float started = -1;

	public void Play () { started = Time.realtimeSinceStartup; }
}

// Its tweens animate the Opacity of the control on the same object.
public class dfTweenGroup : MonoBehaviour {
	public dfTween[] Tweens;

	void Update () {
		foreach (dfTween t in Tweens) {
			if (t.started < 0) continue;
			float done = Math.Min(1, (Time.realtimeSinceStartup - t.started) / t.Length);
			GetComponent<dfControl>().Opacity = t.StartValue + (t.EndValue - t.StartValue) * done;
			if (done >= 1) t.started = -1;
		}
	}
}

public class dfTouchJoystick : dfControl {
	// Where the host holds the stick, -1 to 1 on each axis.
	public Vector2 Position;

	public static Vector2 GetJoystickPosition (string joystickID) { return GameObject.Find(joystickID).GetComponent<dfTouchJoystick>().Position; }
}

public class dfGUIManager : MonoBehaviour {
	// GUI pixels from the top left.
	public Vector2 WorldPointToGUI (Vector3 worldPoint) {
		Vector3 p = Camera.main.WorldToScreenPoint(worldPoint);
		return new Vector2(p.x, Screen.height - p.y);
	}
}
