// The example's scenes driven by its commands: one short test a job, then the rules the jobs rest on.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh instance, because xUnit constructs the class per test and disposes it
/// afterwards. Each test drives the host with string commands, then checks scene objects, statics
/// and captured console text. Parallel runs are off because the console writer, Time.timeScale and
/// static flags are process-wide.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// Collects all console text of one test. Printed counts matches in it, and Dispose scans it
	/// for "Exception".
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests () {
		// Redirecting before Host.Start means output written while the first scene starts up is
		// captured as well.
		Console.SetOut(output);
		// Tests that need a fresh start or another screen size call Host.Start again. The console
		// stays redirected, since that is set only here.
		Host.Start(1280, 800);
	}

	// No exception may be logged in any test.
	public void Dispose () { Assert.DoesNotContain("Exception", output.ToString()); }

	/// <summary>
	/// Commands run strictly in order, so the "wait" steps between taps set the timing that later
	/// assertions depend on.
	/// </summary>
	static void Do (params string[] commands) { foreach (string c in commands) Host.Do(c); }
	/// <summary>
	/// GameObject.Find returns null for missing or inactive objects, so a wrong or hidden name
	/// shows up as a NullReferenceException rather than an assertion message.
	/// </summary>
	static T Get<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static string Text (string name) { return Get<dfRichTextLabel>(name).Text; }
	/// <summary>
	/// Looked up on every access, so after a reload it yields the new jet, not the destroyed one.
	/// </summary>
	static GameObject Jet { get { return GameObject.FindGameObjectWithTag("Player"); } }
	/// <summary>
	/// The default Plane1 with Modern ends in loaded level 3, as LevelSpawns checks with Plane4.
	/// </summary>
	static void Fly (string plane = "Plane1") { Do("tap Modern", "wait 1.5", "tap " + plane, "tap Begin", "wait 1.5"); }
	/// <summary>
	/// Regex.Escape makes the text literal, so "?" and "." in logged links match themselves.
	/// Matches are substrings: Printed("Launch") counts both "Launch Missile" and "Launch Rocket".
	/// </summary>
	int Printed (string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }

	[Fact]
	public void MusicLivesAcrossScenesAndFollowsTheVolumeRules () {
		// Taken on the menu before any load, so the Assert.Same at the end proves this same source
		// survived two scene changes.
		AudioSource music = Get<AudioSource>("BackgroundSound");
		Do("wait 1");
		Assert.Equal(0.8f, music.volume);
		Do("wait 2");
		// Volume is 0.8 one second in and drops to 0.4 by three seconds.
		Assert.Equal(0.4f, music.volume);
		Fly();
		Assert.Equal(0.7f, music.volume);
		// Any playing source tagged Explosion pulls the music down to 0.1, here within 0.1 s of
		// the one-second clip starting.
		var boom = new GameObject("Boom") { tag = "Explosion" }.AddComponent<AudioSource>();
		boom.clip = AudioClip.Create("Boom", 44100, 1, 44100, false);
		boom.Play();
		Do("wait 0.1");
		Assert.Equal(0.1f, music.volume);
		Do("tap MainMenu", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		// Single() also fails if returning to scene 0 created a second BackgroundSound.
		Assert.Same(music, Object.FindObjectsOfType<BackgroundSound>().Single().audio);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void MenuTypesTheWelcomeShowsTheModeLabelsOneByOneAndResetsTheModes () {
		// Set before restarting so the assertion shows that starting the menu clears the flag.
		ModesStaticVariables.ModernSelected = true;
		Host.Start(1280, 800);
		Assert.False(ModesStaticVariables.ModernSelected);
		dfRichTextLabel[] labels = Get<ModesScript>("ModesButtonPanel").labels;
		Do("wait 2.5");
		Assert.True(labels[0].IsVisible);
		Assert.False(labels[1].IsVisible);
		// At 2.5 s the welcome is only partly typed, between 1 and 20 characters.
		Assert.InRange(Text("WelcomeLabel").Length, 1, 20);
		Assert.True(Get<AudioSource>("HowToPlay").isPlaying);
		// By 15.5 s every mode label is shown, the welcome is fully typed and its voice has
		// stopped.
		Do("wait 13");
		Assert.All(labels, l => Assert.True(l.IsVisible));
		Assert.StartsWith("Hello and Welcome", Text("WelcomeLabel"));
		Assert.EndsWith("Tap More Games.", Text("WelcomeLabel"));
		Assert.False(Get<AudioSource>("HowToPlay").isPlaying);
	}

	[Fact]
	public void HowToPlayTypesTheInstructionsAndIgnoresTapsUntilDone () {
		// Waiting 13 s lets the welcome finish first. The tap disables the button and switches its
		// source to the ButtonPress clip.
		Do("wait 13", "tap HowToPlay");
		Assert.False(Get<dfButton>("HowToPlay").IsEnabled);
		Assert.Equal("ButtonPress", Get<AudioSource>("HowToPlay").clip.name);
		Do("wait 3", "tap HowToPlay");
		Assert.StartsWith("Use Joystick", Text("HowToPlayLabel"));
		Do("wait 8");
		Assert.EndsWith("Own Button.", Text("HowToPlayLabel"));
		Assert.StartsWith("Use Joystick", Text("HowToPlayLabel"));
		Assert.True(Get<dfButton>("HowToPlay").IsEnabled);
		Assert.False(Get<dfRichTextLabel>("WelcomeLabel").IsVisible);
	}

	[Fact]
	public void ModeButtonSetsTheModeThenLoadsSelectionWhenTheBarIsFull () {
		// Only Invasion stays selected because the first tap disables both panels, so the Modern
		// tap is ignored.
		Do("tap Invasion", "tap Modern");
		Assert.True(ModesStaticVariables.InvasionSelected);
		Assert.False(ModesStaticVariables.ModernSelected);
		Assert.False(Get<dfPanel>("MainPanel").IsEnabled || Get<dfPanel>("ModesButtonPanel").IsEnabled);
		Assert.True(Get<AudioSource>("Invasion").isPlaying);
		Do("wait 0.7");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Get<dfProgressBar>("ProgressBar").IsVisible);
		// At 0.7 s the bar is already full (value 1) but scene 0 is still loaded. By 1.2 s scene 1
		// is.
		Assert.Equal(1, Get<dfProgressBar>("ProgressBar").Value);
		Do("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SelectionShowsItsLabelsOneByOneAndTypesTheModeWelcome () {
		// After 1.2 s in the selection scene only the first label shows. The fourth appears by
		// 16.2 s, together with the fully typed Classic welcome.
		Do("tap Classic", "wait 1.2");
		Assert.True(Get<dfRichTextLabel>("Richlabel1").IsVisible);
		Assert.False(Get<dfRichTextLabel>("Richlabel4").IsVisible);
		Do("wait 15");
		Assert.True(Get<dfRichTextLabel>("Richlabel4").IsVisible);
		Assert.StartsWith("Welcome to the Classic Mode.", Text("Details"));
		Assert.EndsWith("See Mission Briefing.", Text("Details"));
		Assert.True(Get<DetailsInPlaying>("Details").startAudioDone);
	}

	[Fact]
	public void MissionBriefingTypesTheModesBriefingWithTheButtonOffUntilDone () {
		// Waiting 16 s lets the mode welcome finish before the briefing is tapped. The button
		// stays off and Richlabel2 hidden while the briefing types.
		Do("tap Blend", "wait 16", "tap MissionBriefing");
		Assert.False(Get<dfButton>("MissionBriefing").IsEnabled);
		Assert.False(Get<dfRichTextLabel>("Richlabel2").IsVisible);
		Do("wait 11");
		Assert.StartsWith("This Mode is Mixture", Text("Details"));
		Assert.EndsWith("Kill as May Enemies You Can.", Text("Details"));
		Assert.True(Get<dfButton>("MissionBriefing").IsEnabled);
	}

	[Fact]
	public void EachPlaneSetsExactlyItsOwnFlag () {
		Do("tap Modern", "wait 1.5");
		var flags = Get<planeSelection2>("UI Camera");
		string[] expected = { "F16", "Old", "Bird", "Mirage", "alien" };
		for (int i = 0; i < 5; i++) {
			Do("tap Plane" + (i + 1));
			// Reads every public bool field by reflection and keeps the true ones. The result must
			// be exactly one name, so each tap also clears the other flags. For example, Plane3
			// leaves only Bird set.
			Assert.Equal(new[] { expected[i] }, typeof(planeSelection2).GetFields().Where(f => f.FieldType == typeof(bool) && (bool)f.GetValue(flags)).Select(f => f.Name));
		}
	}

	[Fact]
	public void BeginDisablesTheButtonsNamesThePlaneAndLoadsTheModesLevel () {
		// Invasion with Plane3 names the plane "Bird" and loads level 4 within 1.5 s.
		Do("tap Invasion", "wait 1.5", "tap Plane3", "tap Begin");
		Assert.False(Get<dfButton>("Begin").IsEnabled || Get<dfButton>("MissionBriefing").IsEnabled || Get<dfButton>("BackButtonFormSelectionTOMainMenu").IsEnabled);
		Assert.Equal("Bird", planeSelection2.planeSelectedForPlaying);
		Do("wait 1.5");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void WithSeveralFlagsTheLastCheckedNamesThePlane () {
		Do("tap Modern", "wait 1.5");
		var flags = Get<planeSelection2>("UI Camera");
		// Sets two flags directly, bypassing taps. Begin then names "Old", so the later-checked
		// flag wins.
		flags.F16 = flags.Old = true;
		Do("tap Begin");
		Assert.Equal("Old", planeSelection2.planeSelectedForPlaying);
	}

	[Fact]
	public void BackDisablesBeginAndBackThenReturnsToTheMenu () {
		// Back plays its sound and has level 0 loaded within 0.6 s.
		Do("tap Modern", "wait 1.5", "tap BackButtonFormSelectionTOMainMenu");
		Assert.False(Get<dfButton>("Begin").IsEnabled || Get<dfButton>("BackButtonFormSelectionTOMainMenu").IsEnabled);
		Assert.True(Get<AudioSource>("BackButtonFormSelectionTOMainMenu").isPlaying);
		Do("wait 0.6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSpawnsTheChosenJetWithItsSoundAndKeepsOnlyTheModesUI () {
		Fly("Plane4");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("Mirage(Clone)", Jet.name);
		Assert.Equal(0, Jet.transform.position.x);
		AudioSource engine = Get<AudioSource>("FlightCamera");
		Assert.Equal("MirageEngine", engine.clip.name);
		Assert.True(engine.isPlaying);
		Assert.False(Get<dfButton>("CockpitOutside").IsVisible);
		Assert.Same(Jet, Get<FlightView>("FlightCamera").Target);
		// The flight camera sits 20 units behind the jet on z, within 0.01.
		Assert.Equal(Jet.transform.position.z - 20, Camera.main.transform.position.z, 0.01);
		// A GameObject converts to false when null, so only UI roots that Find returns survive.
		// Only ModernUI may remain.
		Assert.Equal(new[] { "ModernUI" }, new[] { "ModernUI", "ClassicUI", "InvasionUI", "BlendUI" }.Where(n => GameObject.Find(n)));
	}

	[Fact]
	public void JetFliesForwardPitchesYawsAndRollsWithWaterAndEnemiesFollowing () {
		Fly();
		Transform jet = Jet.transform;
		Vector3 start = jet.position;
		Do("wait 1");
		// Forward flight covers about 2 units per second (1.9 to 2.1).
		Assert.InRange((jet.position - start).magnitude, 1.9, 2.1);
		Do("stick 0 0.5", "wait 1");
		// Rotation is reset between stick cases so each axis is measured alone. Half pitch for 1 s
		// lifts the forward vector's y to 0.7 to 0.8.
		Assert.InRange((jet.rotation * Vector3.forward).y, 0.7, 0.8);
		jet.rotation = Quaternion.identity;
		Do("stick 0.5 0", "wait 1");
		// Half sideways stick yaws the jet 49 to 52 degrees in one second.
		Assert.InRange(jet.rotation.eulerAngles.y, 49, 52);
		jet.rotation = Quaternion.identity;
		Do("stick 0 0", "tilt 0.3", "wait 1");
		// A tilt of 0.3 rolls to 343 to 346 degrees, that is 14 to 17 degrees the negative way.
		Assert.InRange(jet.rotation.eulerAngles.z, 343, 346);
		Transform water = GameObject.Find("Water").transform;
		// The water tracks the jet's x and z at a fixed height of -50.
		Assert.Equal(new Vector3(jet.position.x, -50, jet.position.z), water.position);
		Transform enemy = GameObject.Find("Enemy2").transform;
		Vector3 toJet = jet.position - enemy.position;
		// Enemy2's forward vector, scaled to the distance, lands within 0.01 of the jet, so it
		// faces the jet exactly.
		Assert.InRange((enemy.rotation * Vector3.forward * toJet.magnitude - toJet).magnitude, 0, 0.01);
	}

	[Fact]
	public void FireRepeatsWhileHeldAndSwitchChangesTheWeaponOnce () {
		Fly();
		// Holding the fire point 0.2 s logs 11 missile launches. The touch at y 500 switches the
		// weapon, and the next fire touch logs one rocket.
		Do("hold 1150 650 0.2", "touch 1150 500", "touch 1150 650");
		Assert.Equal(11, Printed("Launch Missile"));
		Assert.Equal(1, Printed("Launch Rocket"));
	}

	[Fact]
	public void ButtonRectsScaleWithTheScreen () {
		// At 1920x1080 the scale is 1.5 across and 1.35 down. The fire point moves from (1150,
		// 650) to (1725, 877.5, rounded 878), so the old coordinates hit nothing.
		Host.Start(1920, 1080);
		Fly();
		Do("touch 1150 650");
		Assert.Equal(0, Printed("Launch"));
		Do("touch 1725 878");
		Assert.Equal(1, Printed("Launch"));
	}

	[Fact]
	public void NearestEnemyInRangeIsLockedAndTheIndicatorCentredOnIt () {
		Fly();
		GameObject target = Jet.GetComponent<missileControl>().closestTarget;
		Assert.Equal("Enemy1", target.name);
		var indicator = Get<dfSprite>("Indicator");
		Vector3 screen = Camera.main.WorldToScreenPoint(target.transform.position);
		Assert.True(indicator.IsVisible);
		// The indicator's relative position plus 20 equals the target's screen point within 2 px.
		// Screen y counts from the bottom, so it is flipped against the 800-pixel height.
		Assert.Equal(screen.x, indicator.RelativePosition.x + 20, 2.0);
		Assert.Equal(800 - screen.y, indicator.RelativePosition.y + 20, 2.0);
	}

	[Fact]
	public void IndicatorHidesWithNoTargetAndForTheOldPlane () {
		Fly();
		// Object.Destroy takes effect at the end of the frame, hence the wait before checking the
		// indicator.
		Object.Destroy(GameObject.Find("Enemy1"));
		Object.Destroy(GameObject.Find("Enemy2"));
		Do("wait 0.1");
		Assert.False(Get<dfSprite>("Indicator").IsVisible);
		Host.Start(1280, 800);
		// Plane2 still locks a target, but the indicator stays hidden for it.
		Fly("Plane2");
		Assert.NotNull(Jet.GetComponent<missileControl>().closestTarget);
		Assert.False(Get<dfSprite>("Indicator").IsVisible);
	}

	[Fact]
	public void QuitDialogFreezesAndMutesUntilNoAndYesQuits () {
		Fly();
		// Escape stays held for 0.42 s across many frames, yet the ad is logged only once.
		Input.keys.Add(KeyCode.Escape);
		Do("wait 0.02");
		Vector3 at = Jet.transform.position;
		// The dialog sets timeScale to 0, so the jet's position is unchanged 0.4 s later.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Get<dfPanel>("QuitPanel").Opacity);
		Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.True(s.mute));
		Do("wait 0.4");
		Input.keys.Clear();
		Assert.Equal(1, Printed("Ad shown"));
		Assert.Equal(at, Jet.transform.position);
		Assert.Equal(1, Get<dfButton>("Yes").Opacity);
		// No restores time and sound and fades its own button to 0 within 0.4 s.
		Do("tap No", "wait 0.4");
		Assert.Equal(1, Time.timeScale);
		Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.False(s.mute));
		Assert.Equal(0, Get<dfButton>("No").Opacity);
		Do("tap Yes");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void GameOverMutesTheEngineThenShowsThePausePanelOnce () {
		Fly();
		// A hit of 100 mutes the engine at once. The pause panel is still hidden at 0.5 s and
		// shown by 1.1 s.
		Do("hit 100");
		Assert.True(Get<AudioSource>("FlightCamera").mute);
		Do("wait 0.5");
		Assert.Equal(0, Get<dfPanel>("PausePanel").Opacity);
		Do("wait 0.6");
		Assert.Equal(1, Get<dfPanel>("PausePanel").Opacity);
		Assert.Equal("Game Over", Text("LabelGameOverOrPause"));
		// The panel is hidden by hand before a further hit. It staying at 0 and a single ad show
		// that game over runs only once.
		Get<dfPanel>("PausePanel").Opacity = 0;
		Do("hit 10", "wait 1.5");
		Assert.Equal(0, Get<dfPanel>("PausePanel").Opacity);
		Assert.Equal(1, Printed("Ad shown"));
	}

	[Fact]
	public void RestartReloadsTheSameLevelAndMainMenuReturnsWithTheMusic () {
		Fly("Plane3");
		GameObject first = Jet;
		// Escape after game over brings up the pause panel, and Restart unfreezes and unmutes
		// before the reload.
		Do("hit 100", "wait 1.1", "key Escape", "tap Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.False(s.mute));
		Assert.False(Get<dfPanel>("PausePanel").IsEnabled);
		Do("wait 1");
		Assert.Equal(3, Application.loadedLevel);
		// The old jet is destroyed, so it converts to false. Its replacement starts at full HP of
		// 100.
		Assert.False(first);
		Assert.Equal("Bird(Clone)", Jet.name);
		Assert.Equal(100, Jet.GetComponent<DamageManager>().HP);
		Do("tap MainMenu", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Get<AudioSource>("BackgroundSound").isPlaying);
	}

	[Fact]
	public void MenuAndSelectionQuitDialogsTakeTheirZOrderAndNoResumes () {
		Input.keys.Add(KeyCode.Escape);
		Do("wait 0.2");
		Input.keys.Clear();
		var panel = Get<dfPanel>("QuitPanelLevel1Zero");
		// The same quit panel name appears in both scenes, with ZOrder 8 on the menu and 9 on the
		// selection scene.
		Assert.Equal(8, panel.ZOrder);
		Assert.Equal(1, panel.Opacity);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<AudioSource>("BackgroundSound").mute);
		Assert.Equal(1, Printed("Ad shown"));
		Do("tap No");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<AudioSource>("BackgroundSound").mute);
		Do("tap Modern", "wait 1.5", "key Escape");
		Assert.Equal(9, Get<dfPanel>("QuitPanelLevel1Zero").ZOrder);
		Do("tap Yes");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void ShareLogsInPostsTheStoreLinkAsksThePictureAndEnablesThePanels () {
		Do("tap Share");
		// Each call must be logged exactly once, with the app's store link and a 128 by 128
		// picture request.
		Assert.Equal(1, Printed("FB.Feed https://play.google.com/store/apps/details?id=com.example.skyfighter&hl=en"));
		Assert.Equal(1, Printed("FB.API GET me/picture?width=128&height=128"));
		Assert.True(Get<dfPanel>("MainPanel").IsEnabled && Get<dfPanel>("ModesButtonPanel").IsEnabled);
	}

	[Fact]
	public void MoreGamesButtonsOpenTheirStorePages () {
		// Each button must open its own store page exactly once.
		Do("tap a", "tap b");
		Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.firstgame&hl=en"));
		Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.secondgame&hl=en"));
	}
}
