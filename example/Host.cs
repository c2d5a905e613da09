// The example host: Unity's part of the game, and no more. It builds each scene by build index (0 menu,
// 1 plane selection, 2-5 the levels) from the objects the game's scripts find or are handed, attaches the
// scripts with their inspector fields, loads scene 0 and plays it from commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Main and Do drive the engine from text commands. Build is the callback Engine calls on every
/// scene load. The private helpers create objects during that build, while Engine.building holds
/// back Awake until the whole scene exists.
/// </summary>
public static class Host {

	public static void Main (string[] args) {
		// The screen size is read only when two or more arguments are given, so a single argument
		// is ignored and 1280 by 800 is used. A non-numeric argument throws before any scene
		// exists.
		Start(args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 800);
		string line;
		// A command that throws, such as a tap on a name no active object has, prints the line
		// with the message, and the loop reads the next. The loop ends at end of input or once
		// Application.Quit has set isQuitting.
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) {
			try {
				Do(line);
			} catch (Exception e) {
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}

	public static void Start (int width, int height) {
		// Set before Engine.Start, which builds scene 0 and runs its Awake and Start calls at
		// once, so those already see this size.
		Screen.width = width;
		Screen.height = height;
		Engine.Start(Build);
	}

	// One command, then a frame; a touch or hold lets the pointer go in one more.
	public static void Do (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the command becomes a number, with 0 for any that does not parse. So
		// "stick 0.5 x" sets the stick to (0.5, 0), and commands that take a name simply ignore n.
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		switch (words.FirstOrDefault()) {
		// Find sees only active objects, so a hidden or missing name gives null and Main reports
		// the exception. The tap itself is refused while any control up the parent chain is hidden
		// or disabled.
		case "tap": GameObject.Find(words[1]).GetComponent<dfControl>().Tap(); break;
		// Keys are cleared after the frame below, so GetKeyDown is true in that one frame and a
		// key is never seen held.
		case "key": Input.keys.Add(Enum.Parse<KeyCode>(words[1])); break;
		// Unlike keys and the pointer, the stick keeps this position until the next stick command.
		case "stick": GameObject.Find("LeftJoystick").GetComponent<dfTouchJoystick>().Position = new Vector2(n[0], n[1]); break;
		// Only the x axis is set; y and z become 0.
		case "tilt": Input.acceleration = new Vector3(n[0], 0, 0); break;
		case "touch":
		case "hold":
			// Example: "touch 100 200" holds the pointer down for one frame, where RepeatButton is
			// true, then lifts it for one more frame, where Button is true. "hold 100 200 1" first
			// runs 50 frames held down.
			Input.pointer = new Vector2(n[0], n[1]);
			Input.pointerDown = true;
			if (n.Length > 2) Wait(n[2]);
			break;
		// The amount is cut to a whole number, so "hit 7.9" takes 7 HP; only the first active
		// object tagged Player is hit.
		case "hit": GameObject.FindGameObjectWithTag("Player").GetComponent<DamageManager>().HP -= (int)n[0]; break;
		// Returns before the shared frame below, so "wait 1" runs exactly 50 frames.
		case "wait": Wait(n[0]); return;
		case "show": Show(); return;
		// An empty or blank line has no words, so no frame runs.
		case null: return;
		default: Console.WriteLine("unknown command: " + line); return;
		}
		// The frame runs before the keys are cleared, since Frame copies them into keysWereDown at
		// its end.
		Engine.Frame();
		Input.keys.Clear();
		// Releasing in a separate frame gives pointerWasDown true with pointerDown false, the
		// state GUI.Button waits for.
		if (Input.pointerDown) {
			Input.pointerDown = false;
			Engine.Frame();
		}
	}

	public static void Wait (float seconds) {
		// Each frame advances 0.02 s, so the count is seconds / 0.02 rounded: 1 s gives 50 frames
		// and 0.3 s gives 15. timeScale does not change the count, only how far Time.time moves.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame();
	}

	/// <summary>
	/// Prints the loaded level and time scale, then each control whose own and ancestors'
	/// visibility all hold and whose combined opacity is above 0. It then prints each playing sound
	/// and the active jet with its HP and current target.
	/// </summary>
	static void Show () {
		Console.WriteLine("level " + Application.loadedLevel + ", time scale " + Time.timeScale);
		foreach (dfControl c in Object.FindObjectsOfType<dfControl>()) {
			float opacity = 1;
			bool visible = true;
			// The walk starts at the control itself, so its own Opacity and IsVisible count. A
			// control at 0.5 under a panel at 0.5 prints opacity 0.25.
			for (Transform t = c.transform; t; t = t.parent) {
				dfControl above = t.GetComponent<dfControl>();
				if (above) {
					opacity *= above.Opacity;
					visible &= above.IsVisible;
				}
			}
			if (!visible || opacity <= 0) continue;
			// as gives null for other control types, and null converts to false, so only labels
			// print text and only bars print a value.
			var label = c as dfRichTextLabel;
			var bar = c as dfProgressBar;
			Console.WriteLine("  " + c.name + (label ? " \"" + label.Text + "\"" : "") + (bar ? " value " + bar.Value : "")
				+ (c is dfSprite ? " at " + c.RelativePosition : "") + (c.IsEnabled ? "" : " disabled") + " opacity " + opacity);
		}
		foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>())
			if (s.isPlaying) Console.WriteLine("  sound " + s.clip.name + " on " + s.name + " volume " + s.volume + (s.mute ? " muted" : ""));
		// The jets made by Jet are inactive and so never found here; only a spawned, active one
		// is, and it must carry missileControl and DamageManager.
		GameObject jet = GameObject.FindGameObjectWithTag("Player");
		if (jet) {
			GameObject target = jet.GetComponent<missileControl>().closestTarget;
			Console.WriteLine("  jet " + jet.name + " at " + jet.transform.position + " rotation " + jet.transform.rotation.eulerAngles
				+ " HP " + jet.GetComponent<DamageManager>().HP + " target " + (target ? target.name : "none"));
		}
	}

	static void Build (int level) {
		// Levels 2 to 5, and any other index above 1, all build the same flight scene.
		if (level == 0) Menu();
		else if (level == 1) Selection();
		else Level();
	}

	/// <summary>
	/// Without a parent the object is top-level. Assigning a parent keeps the world position, which
	/// is the origin for a new object.
	/// </summary>
	static T Add<T> (string name, Component parent = null) where T : Component, new() {
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Adds to the object that holds c and returns the new component, so callers can set its fields
	/// in one expression.
	/// </summary>
	static T With<T> (Component c) where T : Component, new() { return c.gameObject.AddComponent<T>(); }

	// Tweens 0 and 1 fade the control to first, 2 and 3 to second.
	static T Fade<T> (T c, float first, float second) where T : dfControl {
		// Each pair tweens from 1 - value to value. Fade(c, 1, 0) gives tweens 0 and 1 from 0 to
		// 1, and tweens 2 and 3 from 1 to 0.
		With<dfTweenGroup>(c).Tweens = new[] { first, first, second, second }.Select(e => new dfTween { StartValue = 1 - e, EndValue = e }).ToArray();
		return c;
	}

	// A button that loads a scene through ProgressBarScript.
	static dfButton Loader (string name, Component parent, dfProgressBar bar) {
		// The bar passed in may be shared: the four mode buttons in Menu use one bar, as do
		// Restart and MainMenu in Level.
		var button = Add<dfButton>(name, parent);
		With<AudioSource>(button);
		With<ProgressBarScript>(button).p1 = bar;
		return button;
	}

	static void QuitDialog (string name) {
		var panel = Add<dfPanel>(name);
		// The outer panel starts at opacity 0, and Show multiplies opacities down the chain, so it
		// lists none of the dialog until something raises this panel.
		panel.Opacity = 0;
		Fade(Add<dfPanel>("QuitPanelInner", panel), 1, 0);
		Fade(Add<dfTextureSprite>("QuitBackgroundTexture", panel), 1, 0);
		Fade(Add<dfSprite>("Quit", panel), 1, 0);
		Fade(Add<dfRichTextLabel>("QuitLabel", panel), 1, 0).Text = "Do you want to quit?";
		// Yes and No each get their own instance of the same script type.
		With<YesNoscriptLevelOneZero>(Fade(Add<dfButton>("Yes", panel), 1, 0));
		With<YesNoscriptLevelOneZero>(Fade(Add<dfButton>("No", panel), 1, 0));
	}

	static void Menu () {
		var music = Add<AudioSource>("BackgroundSound");
		// 44100 * 120 samples at 44100 Hz is a 120 s clip. With loop set it plays on, and since
		// playOnAwake defaults to true it starts when the scene wakes.
		music.clip = AudioClip.Create("Music", 44100 * 120, 1, 44100, false);
		music.loop = true;
		music.volume = 0.8f;
		With<BackgroundSound>(music);
		var main = Add<dfPanel>("MainPanel");
		var howToPlay = Add<dfButton>("HowToPlay", main);
		With<AudioSource>(howToPlay);
		var help = With<HowToPlayButton>(howToPlay);
		help.OnStartLabel = Add<dfRichTextLabel>("WelcomeLabel", main);
		help.howToPlayLabel = Add<dfRichTextLabel>("HowToPlayLabel", main);
		// A tap on Share calls LogInCheck on the FacebookHolder after the mouse messages have been
		// sent.
		Add<dfButton>("Share", main).Click = Add<FacebookHolder>("FacebookHolder").LogInCheck;
		With<WelsaTraGameAdd>(Add<dfButton>("a", main));
		With<WelsaTraGameAdd>(Add<dfButton>("b", main));
		var modes = Add<dfPanel>("ModesButtonPanel");
		var bar = Add<dfProgressBar>("ProgressBar");
		foreach (string mode in new[] { "Modern", "Classic", "Invasion", "Blend" }) Loader(mode, modes, bar);
		// Five labels, ModeLabel1 to ModeLabel5, parented to the modes panel.
		With<ModesScript>(modes).labels = Enumerable.Range(1, 5).Select(i => Add<dfRichTextLabel>("ModeLabel" + i, modes)).ToArray();
		With<ModesStaticVariables>(modes);
		QuitDialog("QuitPanelLevel1Zero");
		Add<EscapeButtonForZeroAndOne>("Ads");
	}

	static void Selection () {
		Add<planeSelection2>("UI Camera");
		for (int i = 1; i <= 5; i++) With<PlaneSelection>(Add<dfButton>("Plane" + i));
		Loader("Begin", null, Add<dfProgressBar>("ProgressBar"));
		var details = Add<dfRichTextLabel>("Details");
		With<AudioSource>(details);
		// The same Details label is OnStartLabel for both DetailsInPlaying and MissionBriefing.
		With<DetailsInPlaying>(details).OnStartLabel = details;
		for (int i = 1; i <= 4; i++) Add<dfRichTextLabel>("Richlabel" + i);
		var briefing = Add<dfButton>("MissionBriefing");
		With<AudioSource>(briefing);
		With<MissionBriefing>(briefing).OnStartLabel = details;
		var back = Add<dfButton>("BackButtonFormSelectionTOMainMenu");
		With<AudioSource>(back);
		With<BackButtonToMainMenuFormSelection>(back);
		QuitDialog("QuitPanelLevel1Zero");
		Add<EscapeButtonForZeroAndOne>("Ads");
	}

	// Kept inactive, as a prefab stays out of the scene until it is instantiated.
	static GameObject Jet (string name) {
		// Tagged Player so that, once spawned, the hit command and Show find it.
		var jet = new GameObject(name) { tag = "Player" };
		jet.AddComponent<Rigidbody>();
		jet.AddComponent<Collider>();
		jet.AddComponent<FlightScript>();
		jet.AddComponent<missileControl>();
		jet.AddComponent<DamageManager>();
		jet.AddComponent<PlayerController>();
		jet.AddComponent<FlightSystem>();
		jet.AddComponent<WeaponController>().WeaponLists = new[] { "Missile", "Rocket" };
		// A child 50 units ahead along the jet's local z; as a child it moves and turns with the
		// jet.
		Transform sphere = new GameObject("OverlapSpherePosition").transform;
		sphere.parent = jet.transform;
		sphere.localPosition = new Vector3(0, 0, 50);
		// Instantiate copies it and activates the copy, waking it at that point.
		jet.SetActive(false);
		return jet;
	}

	static void Enemy (string name, Vector3 position) {
		var enemy = Add<IsTargeted>(name);
		// The Enemy tag and the Collider make it visible to tag lookups and to
		// Physics.OverlapSphere.
		enemy.gameObject.tag = "Enemy";
		enemy.transform.position = position;
		With<Collider>(enemy);
		With<LookAtPlayerPlane>(enemy);
	}

	static void Level () {
		var view = Add<FlightView>("FlightCamera");
		// Camera.main looks for a Camera on an object tagged MainCamera, so this tag is what lets
		// the GUI's WorldPointToGUI project through this camera.
		view.gameObject.tag = "MainCamera";
		With<Camera>(view);
		With<AudioSource>(view).loop = true;
		Add<dfButton>("CockpitOutside");
		Add<dfButton>("RocketFire");
		string[] planes = { "Bird", "Old", "Alien", "F16", "Mirage" };
		var spawner = Add<PlayerPlaneInstansiationOnStartOfPlayingAnyLevel>("PlaneSpawner");
		// jets and jetSounds are built from the same name list, so index i of each belongs to the
		// same plane, from Bird at 0 to Mirage at 4.
		spawner.jets = planes.Select(Jet).ToArray();
		spawner.jetSounds = planes.Select(p => AudioClip.Create(p + "Engine", 44100 * 10, 1, 44100, false)).ToArray();
		Add<dfTouchJoystick>("LeftJoystick");
		var controls = Add<PlayingControlsUI>("PlayingControls");
		// Screen-pixel rectangles for the two on-screen buttons while GUI.matrix is the identity.
		// "touch 1150 650" falls in the first (x 1100 to 1250, y 600 to 700) and "touch 1150 500"
		// in the second.
		controls.Postion = new[] { new Rect(1100, 600, 150, 100), new Rect(1100, 450, 150, 100) };
		controls.Style = new[] { new GUIStyle(), new GUIStyle() };
		Enemy("Enemy1", new Vector3(10, 0, 70));
		Enemy("Enemy2", new Vector3(-30, 10, 120));
		Enemy("Enemy3", new Vector3(0, 0, -55));
		Add<WaterFollowPlayer>("Water").transform.position = new Vector3(0, -50, 0);
		var root = Add<dfGUIManager>("UI Root");
		// One panel per game mode under UI Root, named after Menu's four mode buttons.
		foreach (string mode in new[] { "ModernUI", "ClassicUI", "InvasionUI", "BlendUI" }) Add<dfPanel>(mode, root);
		With<UISelectionScript>(root);
		QuitDialog("QuitPanel");
		var bar = Add<dfProgressBar>("ProgressBar");
		var pause = Add<dfPanel>("PausePanel");
		// As in QuitDialog, the panel starts hidden. Resume alone fades the other way: from 1 to 0
		// with tweens 0 and 1, and back to 1 with tweens 2 and 3.
		pause.Opacity = 0;
		Fade(Add<dfTextureSprite>("PauseBackgroundTexture", pause), 1, 0);
		Fade(Add<dfPanel>("PausePanelInner", pause), 1, 0);
		Fade(Add<dfButton>("Resume", pause), 0, 1);
		Fade(Loader("Restart", pause, bar), 1, 0);
		Fade(Loader("MainMenu", pause, bar), 1, 0);
		Fade(Add<dfRichTextLabel>("LabelGameOverOrPause", pause), 1, 0);
		Add<dfPanel>("MainMenupanel");
		var indicator = Add<dfSprite>("Indicator");
		indicator.Width = indicator.Height = 40;
		Add<EscapeButton>("EscapeButton").indicator = indicator;
	}
}
