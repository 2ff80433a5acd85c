/*
 * Builds the scene objects in code: BuildFirst once at start, and Build for each scene name once
 * Host.Boot has set it as EngineLoop's scene builder. A name Build does not know builds nothing.
 * Objects get the names and tags that the game scripts look up, and the HUD controls are wired to
 * HudButtonListener methods by name. The helpers at the end make an object, a named clip, a click
 * button, a press trigger and a square touch area.
 */
using UnityEngine;

/// <summary>
/// The engine's part: builds in code the scenes that the scripts load by name, each with just the
/// objects that its scripts find.
/// </summary>
public static class Scenes
{
	/// <summary>The first scene, built once at start; with an address the ad settings are fetched from it.</summary>
	public static void BuildFirst(string settingsAddress)
	{
		Make("LevelSelectionManager").AddComponent<LevelSelectionManager>();
		LoadPlistData plist = Make("LoadPlistData").AddComponent<LoadPlistData>();
		plist.androidXmlDataFile = (TextAsset)Resources.Load("AdsPriority");
		plist.isLocalXML = settingsAddress == null;
		plist.androidLinkXML = settingsAddress;
		plist.timeToWieghtForLoading = 5;
		Make("AndroidInapp").AddComponent<AndroidInapp>();
		GameObject music = Make("BackgroundMusic");
		// The AudioSource goes on before the controller, whose play reads it with GetComponent.
		// The clip is named so that the stub's Play can print it.
		music.AddComponent<AudioSource>().clip = Clip("music");
		music.AddComponent<BackgroundMusicController>();
	}

	public static void Build(string scene)
	{
		if (scene == "MainMenuScene") Make("MenuManager").AddComponent<MenuManager>();
		else if (scene == "GamePlayScene") BuildGamePlay();
		else if (scene == "TeamSelectionScene") BuildTeamSelection();
	}

	private static void BuildGamePlay()
	{
		// The MainCamera tag is what Camera.main looks for.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		// InGameState_Script finds the Radar and HUD_TimerLabel tags given below, and its Update
		// writes the clock into the timer's UILabel every frame, so that object needs both the tag
		// and the label.
		camera.AddComponent<InGameState_Script>();
		camera.AddComponent<SmoothFollow>();
		// At kick-off the own team has the ball.
		GameObject ball = Make("Ball");
		Sphere sphere = ball.AddComponent<Sphere>();
		sphere.owner = Make("Player", null, "PlayerTeam1");
		Make("Shadow_Ball", null, "Shadow_Ball").AddComponent<Sombra_Script>();
		GameObject sound = Make("SoundEffectManager");
		sound.AddComponent<AudioSource>();
		SoundEffectManager effects = sound.AddComponent<SoundEffectManager>();
		effects.goalSoundClip = new[] { Clip("goal") };
		effects.whistleSoundClip = Clip("whistle");
		Make("Radar", null, "Radar");

		GameObject hud = Make("HUD");
		HudButtonListener buttons = hud.AddComponent<HudButtonListener>();
		buttons.sphere = sphere;
		// Host's press and release commands send OnPress true or false, which the trigger turns
		// into a call of the pressed or released method.
		Trigger(hud, "PassButton", buttons, "passButtonPressed", "passButtonReleased");
		Trigger(hud, "KickButton", buttons, "kickButtonPressed", "kickButtonReleased");
		GameObject sprint = Trigger(hud, "SprintButton", buttons, "sprintButtonPressed", "sprintButtonReleased");
		buttons.sprintButton = Sprite(sprint, "normalButton");
		buttons.sprintSlider = Make("SprintSlider", hud).AddComponent<UISlider>();
		buttons.goldenShoeButton = Sprite(Button(hud, "GoldenShoeButton", buttons, "goldenShoeButtonPressed"), "goldenShoeNormal");
		GameObject snatch = Button(hud, "SnatchButton", buttons, "snatchButtonClicked");
		buttons.perfectSnatchCounterLabel = Make("SnatchCounter", snatch).AddComponent<UILabel>();
		foreach (string name in new[] { "Team1Name", "Team2Name" })
		{
			GameObject label = Make(name, hud);
			label.AddComponent<UILabel>();
			label.AddComponent<HudScript>();
		}
		Make("PauseButton", hud).AddComponent<HudScript>();
		GameObject score = Make("Score", hud);
		score.AddComponent<UILabel>();
		score.AddComponent<ScoreHUD>();
		Make("Timer", hud, "HUD_TimerLabel").AddComponent<UILabel>();

		// Touch controls, in screen pixels.
		GameObject stick = Make("Joystick", null, "joystick");
		// The joystick covers x and y from 100 to 300. A touch at 150 150 falls inside it, since
		// the stub's HitTest checks pixelInset alone.
		GUITexture stickTexture = TouchArea(stick, 100, 100, 200);
		stickTexture.texture = new Texture();
		stick.AddComponent<Joystick_Script>().normalize = true;
		GameObject pass = Make("PassTouch");
		// Pass covers 1000 to 1100 by 100 to 200, shoot 1130 to 1230 by 100 to 200, and sprint
		// 1000 to 1100 by 230 to 330, so no two of the four areas overlap.
		TouchArea(pass, 1000, 100, 100);
		pass.AddComponent<Pass_Script>().sphere = ball;
		GameObject shoot = Make("ShootTouch");
		TouchArea(shoot, 1130, 100, 100);
		shoot.AddComponent<Shoot_Script>().sphere = ball;
		GameObject sprintTouch = Make("SprintTouch");
		TouchArea(sprintTouch, 1000, 230, 100);
		sprintTouch.AddComponent<Sprint_Script>();
	}

	private static void BuildTeamSelection()
	{
		Make("TeamSelectionManager").AddComponent<TeamSelectionManager>();
		Make("TorunametManager").AddComponent<TorunametManagerScript>();
		foreach (string name in new[] { "DownArrow_1", "DownArrow_2", "UpArrow_1", "UpArrow_2", "StartButton", "BackButton" })
			Make(name).AddComponent<TeamSelectionMenuListener>();
	}

	private static GameObject Make(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	private static UISprite Sprite(GameObject go, string spriteName)
	{
		(go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>()).normalSprite = spriteName;
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	private static GameObject Button(GameObject parent, string name, MonoBehaviour target, string method)
	{
		GameObject go = Make(name, parent);
		// The method is looked up by name through reflection only when the click arrives. A name
		// the target lacks fails at that point, and Host reports it as a failed command.
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		return go;
	}

	private static GameObject Trigger(GameObject parent, string name, MonoBehaviour target, string pressed, string released)
	{
		GameObject go = Make(name, parent);
		UIEventTrigger trigger = go.AddComponent<UIEventTrigger>();
		trigger.onPress.Add(new EventDelegate(target, pressed));
		trigger.onRelease.Add(new EventDelegate(target, released));
		return go;
	}

	private static GUITexture TouchArea(GameObject go, float x, float y, float size)
	{
		GUITexture texture = go.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, y, size, size);
		return texture;
	}
}
