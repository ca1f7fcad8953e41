/*
 * Builds the whole game scene in code, loads it, then hands control to a console that reads
 * commands from standard input. Build creates objects in a fixed order: the library singletons,
 * the camera, the shared AllRefrence hub, each screen script with its inspector fields, the weapon
 * templates, the panels, the controls and the four players. Only then is every script stored in
 * the hub. The helpers below make the objects: Art makes named blank assets, and the others wrap
 * Quad. The static camera and curve are created once per Build and handed to every script that
 * needs them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using AIS;

/// <summary>
/// The start. Builds in code the scene Unity would load: every object, component and inspector
/// field the scripts read, with blank placeholder art; then loads it and hands over to the console.
/// Screens sit where the scripts move the camera: home (-30,0), help (-30,20), category (-60,0),
/// player selection (-90,0), game (0,0), result (30,0), share (-120,0).
/// </summary>
public static class Scene
{
	/// <summary>
	/// The scene must be built and loaded before the console starts reading commands, because those
	/// commands act on the loaded objects.
	/// </summary>
	public static void Main(string[] args)
	{
		Start();
		EngineConsole.Show();
		EngineConsole.Loop(Console.In);
	}

	/// <summary>Builds the scene and loads it, as Unity does at a start.</summary>
	public static void Start()
	{
		Build();
		Engine.Load();
	}

	/// <summary>
	/// The one camera of the scene. Home, category, selection, controls and every player get this
	/// same reference.
	/// </summary>
	static Camera cam;
	/// <summary>
	/// One curve instance shared by the bomb, rocket and grenade templates and all four players;
	/// DoAnimate takes it, but the tweens ignore it and move at an even pace.
	/// </summary>
	static AISAnimationCurve curve;

	public static void Build()
	{
		// Reset comes before any object is created, and the curve is replaced right after, so no
		// new script is handed a curve from an earlier build.
		Engine.Reset();
		curve = new AISAnimationCurve();

		// The library singletons come first, so they exist before HomeScript.Awake.
		GameObject services = new GameObject("AIS");
		services.AddComponent<GoogleAnalytics>();
		services.AddComponent<AISLocalizationController>();
		services.AddComponent<AISMultiLanguageMenu>();
		services.AddComponent<AISPromotionV2>();
		services.AddComponent<AISAndroidNativeBridge>();
		services.AddComponent<AISFBShare>();
		services.AddComponent<AISHud>();
		services.AddComponent<AISExitPopUp>();
		// The ad screen gets its own object; its listener is filled in once the level object
		// exists.
		AISAdsScreen adsScreen = new GameObject("AdsScreen").AddComponent<AISAdsScreen>();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// The camera starts over the home screen at (-30,0), with z -10 putting it in front of the
		// quads at z 0 and the texts at z -0.5.
		camera.transform.position = new Vector3(-30f, 0f, -10f);
		cam = camera.AddComponent<Camera>();

		AllRefrence allref = new GameObject("Allref").AddComponent<AllRefrence>();

		AudioClip btnSound = Art<AudioClip>("BtnSound");
		AudioClip blastSound = Art<AudioClip>("BlastSound");

		// The More button follows the camera; home, category and selection show it.
		GameObject more = Button("More", 6.6f, -3.9f, 1.6f, 1f, camera.transform);
		// Button sets local z to 0 under the camera; z 10 instead puts it back in the picture
		// plane. With the camera at (-30,0,-10), it lands at world (-23.4,-3.9,0).
		more.transform.localPosition = new Vector3(6.6f, -3.9f, 10f);

		// Home and its help page
		HomeScript home = Screen<HomeScript>("Home", -30f, allref);
		home.maincamera = cam;
		// Both More fields point to the same object, here and on every other screen.
		home.morebtn = more;
		home.morebtn2 = more;
		home.BgSound = Art<AudioClip>("BgSound");
		home.BtnSound = btnSound;
		home.BlastSound = blastSound;
		// Index 1, "sound on", is the home button's picture; index 3, "panel sound on", is the
		// game panel's.
		home.SoundImg = Textures("sound off", "sound on", "panel sound off", "panel sound on");
		home.TitleArray = Textures("title Arabic", "title Chinese", "title Dutch", "title English", "title French",
			"title German", "title Japanese", "title Korean", "title Russian", "title Spanish");
		// Index 3 of TitleArray is "title English", which matches the English that the
		// localization controller starts with.
		home.TitleGo = Quad("Title", -30f, 3f, 9f, 2f, home.TitleArray[3]);
		home.character = Quad("Character", -35.5f, 0.5f, 2.5f, 3f, Art<Texture2D>("home character"));
		home.ScriptOfRotation = home.character.AddComponent<Roatations>();
		// The rotation script is attached but starts off.
		home.ScriptOfRotation.enabled = false;
		GameObject play = Button("Play", -30f, -0.5f, 3.5f, 1.4f);
		PlayButton burst = play.AddComponent<PlayButton>();
		// The burst particles sit on a separate object at the Play button's spot, at z -1 so they
		// are in front of it.
		burst.ps = new GameObject("Burst").AddComponent<ParticleSystem>();
		burst.ps.transform.position = new Vector3(-30f, -0.5f, -1f);
		home.SoundBtnGO = Button("Sound", -35f, -3.6f, 1.4f, 1.4f, null, home.SoundImg[1]);
		Button("Help", -32f, -3.6f, 1.4f, 1.4f);
		Button("Localization", -28f, -3.6f, 1.4f, 1.4f);
		// The help page is centred at y 20.5, on the help screen at (-30,20).
		Quad("HelpPage", -30f, 20.5f, 12f, 7f, Art<Texture2D>("how to play"));
		Button("Back", -36f, 16.2f, 1.6f, 1f);

		// Category
		Category category = Screen<Category>("Category", -60f, allref);
		category.maincamera = cam;
		category.BtnSound = btnSound;
		category.morebtn = more;
		category.morebtn2 = more;
		Button("Easy", -60f, 2f, 4f, 1.4f);
		Button("Normal", -60f, 0f, 4f, 1.4f);
		Button("Hard", -60f, -2f, 4f, 1.4f);
		Button("BackCategory", -66f, -3.8f, 1.6f, 1f);

		// Player selection
		PlayerSelection selection = Screen<PlayerSelection>("PlayerSelection", -90f, allref);
		selection.maincamera = cam;
		selection.BtnSound = btnSound;
		selection.morebtn = more;
		selection.morebtn2 = more;
		selection.controller1 = Art<RuntimeAnimatorController>("controller1");
		selection.controller2 = Art<RuntimeAnimatorController>("controller2");
		selection.controller3 = Art<RuntimeAnimatorController>("controller3");
		selection.controller4 = Art<RuntimeAnimatorController>("controller4");
		selection.idelimg1 = Idle("character1");
		selection.idelimg2 = Idle("character2");
		selection.idelimg3 = Idle("character3");
		selection.idelimg4 = Idle("character4");
		for (int n = 1; n <= 4; n++)
		{
			// Tiles 3 wide with centres 4 apart: n=1 at x -96 and n=4 at -84, leaving a gap of 1
			// between neighbours. Each button shows its character's picture and is named Button1
			// to Button4.
			Button("Button" + n, -96f + 4f * (n - 1), 0f, 3f, 4f, null, Art<Texture2D>("character" + n));
		}
		Button("BackPlayerSelection", -96f, -3.8f, 1.6f, 1f);

		// The level: templates, the containers of their clones, the theme materials
		RandomLevel level = Screen<RandomLevel>("Level", 0f, allref);
		// Its AISAdsScreen listener is the level object, so an ad answer reaches the level.
		adsScreen.listener = level.gameObject;
		level.morebtn = more;
		level.morebtn2 = more;
		// The ground has no texture and sits at z 1, behind everything else. Its shared material
		// becomes the level's background material.
		level.BgMat = Quad("Ground", 0f, 0f, 16f, 10f, null, 1f).renderer.sharedMaterial;
		level.Box = Block("Box");
		// Only the Box template is moved. The players' start points below are whole 0.6 steps from
		// it: Player is 4 steps right and 4 down (-6.353186+2.4=-3.953187), and Player2 is 13
		// steps right.
		level.Box.transform.localPosition = new Vector3(-6.353186f, 4.708171f, -0.2f);
		level.Cone = Block("Cone");
		level.House = Block("House");
		level.wall = Block("wall");
		level.brick = Block("brick");
		level.stone = Block("stone");
		// These are the same Material objects the templates render with, not copies.
		level.BoxTex = level.Box.renderer.sharedMaterial;
		level.ConeTex = level.Cone.renderer.sharedMaterial;
		level.HouseTex = level.House.renderer.sharedMaterial;
		level.wallTex = level.wall.renderer.sharedMaterial;
		level.brickTex = level.brick.renderer.sharedMaterial;
		level.stoneTex = level.stone.renderer.sharedMaterial;
		level.BoxClones = new GameObject("BoxClones");
		level.ConeClone = new GameObject("ConeClone");
		level.HouseClone = new GameObject("HouseClone");
		level.WallClone = new GameObject("WallClone");
		level.brickClone = new GameObject("brickClone");
		level.stoneClone = new GameObject("stoneClone");
		// This one container is the controls' Bombclone, every player's BombOrgT and player one's
		// BombParent.
		GameObject bombs = new GameObject("Bombs");

		// Weapon templates, each with its own children
		BombScript bomb = Template("BombOrg", 1f).AddComponent<BombScript>();
		bomb.gameObject.AddComponent<AudioSource>();
		bomb.Allref = allref;
		bomb.ac = curve;
		bomb.BombBlastSound = blastSound;
		bomb.bom = Quad("bomb", 0f, 0f, 0.6f, 0.6f, Art<Texture2D>("bomb"), 0f, bomb.transform);
		// The five flame children cover the bomb's cell and the four cells 0.6 away. The vertical
		// arms are turned 90 degrees about z.
		bomb.center = Flame("Explosion", 0f, 0f, bomb.transform);
		bomb.leftPrefeb = Flame("Explosion", -0.6f, 0f, bomb.transform);
		bomb.rightPrefeb = Flame("Explosion", 0.6f, 0f, bomb.transform);
		bomb.upPrefeb = Flame("Explosion", 0f, 0.6f, bomb.transform);
		bomb.downPrefeb = Flame("Explosion", 0f, -0.6f, bomb.transform);
		bomb.upPrefeb.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		bomb.downPrefeb.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		bomb.leftPrefebT = bomb.leftPrefeb.transform;
		bomb.rightPrefebT = bomb.rightPrefeb.transform;
		bomb.upPrefebT = bomb.upPrefeb.transform;
		bomb.downPrefebT = bomb.downPrefeb.transform;

		// The mine is given a texture, so its template is itself a 0.6 quad at z -0.1.
		GameObject mineObject = Template("MineBombOrg", 0.6f, Art<Texture2D>("mine"));
		mineObject.AddComponent<AudioSource>();
		MineScript mine = mineObject.AddComponent<MineScript>();
		mine.Allref = allref;
		mine.BombBlastSound = blastSound;

		GumScript gum = Template("GumOrg", 0.6f, Art<Texture2D>("gum")).AddComponent<GumScript>();
		gum.Allref = allref;

		RocketScript rocket = Template("RocketOrg", 1f).AddComponent<RocketScript>();
		rocket.gameObject.AddComponent<AudioSource>();
		rocket.Allref = allref;
		rocket.ac = curve;
		rocket.blastsound = blastSound;
		rocket.rckt = Quad("rocket", 0f, 0f, 0.6f, 0.3f, Art<Texture2D>("rocket"), -0.05f, rocket.transform);
		rocket.flame = Quad("jet", -0.4f, 0f, 0.3f, 0.3f, Art<Texture2D>("rocket jet"), -0.05f, rocket.transform);

		grenaderotate grenade = Template("GrenadeOrg", 1f).AddComponent<grenaderotate>();
		grenade.Allref = allref;
		grenade.ac = curve;
		// The blast lists start empty, not null.
		grenade.blastmatriX = new List<int>();
		grenade.blastmatriY = new List<int>();
		grenade.grenadeob = Quad("grenade", 0f, 0f, 0.5f, 0.5f, Art<Texture2D>("grenade"), -0.05f, grenade.transform);
		grenade.blast = Flame("Explosion", 0f, 0f, grenade.transform);

		FireScript fire = Template("FireOrg", 1f).AddComponent<FireScript>();
		fire.Allref = allref;
		fire.blastmatriX = new List<int>();
		fire.blastmatriY = new List<int>();
		fire.Fire_Child = Flame("fire", 0f, 0f, fire.transform);

		IceScript ice = Template("IceOrg", 1f).AddComponent<IceScript>();
		ice.Allref = allref;
		ice.Ice_Child = Flame("ice", 0f, 0f, ice.transform);

		// Game screen panel (x 0)
		TextMesh timer = Text("Timer", 5.5f, 3.4f, "180");
		TextMesh score = Text("Score", 5.5f, 2.8f, "0");
		TextMesh lives = Text("Lives", 5.5f, 2.2f, "3");
		GameObject pause = Button("Pause", 6.8f, 4.4f, 0.9f, 0.9f);
		// The panel sound button is stored in the home script, which is what connects it to the
		// sound setting.
		GameObject soundPanel = Button("Sound", 5.6f, 4.4f, 0.9f, 0.9f, null, home.SoundImg[3]);
		home.SoundButtonPanel = soundPanel;
		Button("Home", 4.4f, 4.4f, 0.9f, 0.9f);
		GameObject hint = Quad("Weapon", 4.4f, 1.2f, 0.8f, 0.8f, null);
		GameObject pushPower = Quad("PushPower", 5.6f, 1.2f, 0.8f, 0.8f, Art<Texture2D>("push power"));
		GameObject shieldPower = Quad("ShieldPower", 6.8f, 1.2f, 0.8f, 0.8f, Art<Texture2D>("shield power"));
		Button("UpBtn", 5.6f, -0.8f, 1.1f, 1.1f);
		Button("LeftBtn", 4.4f, -2f, 1.1f, 1.1f);
		Button("RightBtn", 6.8f, -2f, 1.1f, 1.1f);
		Button("DownBtn", 5.6f, -3.2f, 1.1f, 1.1f);
		Button("BombBtn", 7.3f, -0.6f, 1.1f, 1.1f);
		TextMesh pauseText = Text("PauseText", 0f, 0f, "Paused");
		// The PauseText helper sets z -0.5; this moves it to -2, and with no parent that is also
		// its world z. It starts hidden.
		pauseText.transform.localPosition = new Vector3(0f, 0f, -2f);
		pauseText.gameObject.SetActive(false);

		// Result screen (x 30)
		TextMesh stateShadow = Text("StateShadow", 30.05f, 3.45f, "");
		TextMesh state = Text("State", 30f, 3.5f, "");
		Texture2D[] replayAndNext = Textures("replay", "next level");
		// Index 0, "replay", is the first picture; "next level" is index 1 of the same array the
		// player gets.
		GameObject replay = Button("ReplayButton", 27.5f, -3.5f, 1.6f, 1.6f, null, replayAndNext[0]);
		Button("HomeButton", 30f, -3.5f, 1.6f, 1.6f);
		Button("ShareButton", 32.5f, -3.5f, 1.6f, 1.6f);

		// Share screen (x -120)
		Button("MultipleShare", -122.5f, 0f, 3f, 1.4f);
		Button("FbBtn", -117.5f, 0f, 3f, 1.4f);
		GameObject logout = Button("Logout", -117.5f, -2f, 2.4f, 1f);
		// Logout starts hidden.
		logout.SetActive(false);
		Button("BackFromShare", -126f, -3.8f, 1.6f, 1f);

		// The controls sit at x 0 and, like every screen except home, start disabled.
		ButtonController controls = Screen<ButtonController>("Controls", 0f, allref);
		controls.maincam = cam;
		controls.Bombclone = bombs;
		controls.BtnSound = btnSound;
		controls.BlastSound = blastSound;
		controls.logoutButton = logout;
		controls.pausetext = pauseText.gameObject;

		// The four players, tilted back 30 degrees, their scripts off until a level starts
		Player player = Character<Player>("Player", -3.953187f, 2.308171f, selection.idelimg1, selection.controller1);
		Player2 player2 = Character<Player2>("Player2", 1.446813f, 2.308171f, selection.idelimg2, selection.controller2);
		Player3 player3 = Character<Player3>("Player3", -3.953187f, -1.291829f, selection.idelimg3, selection.controller3);
		Player4 player4 = Character<Player4>("Player4", 1.446813f, -1.291829f, selection.idelimg4, selection.controller4);
		// The controls get player one's animator only.
		controls.animator = player.animator;
		// The four player types have no shown common base, so dynamic resolves each field at run
		// time. A missing field throws when it is assigned, not when the code is compiled.
		foreach (dynamic p in new object[] { player, player2, player3, player4 })
		{
			p.Allref = allref;
			p.maincam = cam;
			p.ac = curve;
			p.BtnSound = btnSound;
			p.BombOrg = bomb.gameObject;
			p.MineBombOrg = mineObject;
			p.GumOrg = gum.gameObject;
			p.RocketOrg = rocket.gameObject;
			p.GrenadeOrg = grenade.gameObject;
			p.FireOrg = fire.gameObject;
			p.IceOrg = ice.gameObject;
			p.BombOrgT = bombs.transform;
			// Art runs on each pass, so each player gets its own placeholder clips with the same
			// names.
			p.PowerGettingSound = Art<AudioClip>("PowerGettingSound");
			p.FireIceSound = Art<AudioClip>("FireIceSound");
			p.GumMineSound = Art<AudioClip>("GumMineSound");
			p.RocketGrenateSound = Art<AudioClip>("RocketGrenateSound");
			p.PlayerHitSound = Art<AudioClip>("PlayerHitSound");
		}
		// Only player one gets the HUD, the power icons and the result screen fields.
		player.BombParent = bombs;
		player.LifeText = lives;
		player.Timer_Text = timer;
		player.Score_Text = score;
		player.PauseButton = pause;
		player.hintofpower = hint;
		player.panelpower1 = pushPower;
		player.panelpower2 = shieldPower;
		player.GameStateText = state;
		player.GameStateTextShdw = stateShadow;
		player.EnemyKilled_Text = Text("EnemiesKilled", 32f, 2.2f, "0");
		player.LevelDistruction_Text = Text("Destruction", 32f, 1.5f, "0");
		player.LeftOverTime_Text = Text("TimeLeft", 32f, 0.8f, "0");
		player.Extra_Text = Text("Extra", 32f, 0.1f, "0");
		player.Total_Text = Text("Total", 32f, -0.6f, "0");
		player.Final_Text = Text("Final", 32f, -1.3f, "0");
		player.replaybutn = replay;
		player.ReplayButtonGO = replay;
		player.replayandnext = replayAndNext;
		player.LifeIncreaseSound = Art<AudioClip>("LifeIncreaseSound");
		player.LevelFailedSound = Art<AudioClip>("LevelFailedSound");
		player.LevelCompleteSound = Art<AudioClip>("LevelCompleteSound");
		player.TimesUpSound = Art<AudioClip>("TimesUpSound");
		player.GameOverSound = Art<AudioClip>("GameOverSound");

		// The hub is filled last, after every script it points to exists.
		allref.ScriptOfHome = home;
		allref.ScriptOfCategory = category;
		allref.ScriptOfPlayerSelection = selection;
		allref.ScriptOfRandomLevel = level;
		allref.ScriptOfButtonController = controls;
		allref.ScriptOfPlayer = player;
		allref.ScriptOfPlayer2 = player2;
		allref.ScriptOfPlayer3 = player3;
		allref.ScriptOfPlayer4 = player4;
		allref.scriptOfbomb = bomb;
	}

	static T Art<T>(string name) where T : UnityEngine.Object, new()
	{
		// A new object on every call, never cached, so two calls with one name give two distinct
		// assets; Resources.Load differs by returning one texture per path.
		return new T { name = name };
	}

	static Texture2D[] Textures(params string[] names)
	{
		// ConvertAll keeps the order, so each index matches its argument's position.
		return Array.ConvertAll(names, Art<Texture2D>);
	}

	/// <summary>Idle down, right, up and left, then the two death frames.</summary>
	static Sprite[] Idle(string character)
	{
		// The leading spaces join onto the character name, as in "character1 idle down".
		string[] frames = { " idle down", " idle right", " idle up", " idle left", " dead 1", " dead 2" };
		return Array.ConvertAll(frames, frame => Art<Sprite>(character + frame));
	}

	/// <summary>A screen script on its own object, with an AudioSource; only home starts enabled.</summary>
	static T Screen<T>(string name, float x, AllRefrence allref) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		// Only x is set, which puts the script on its screen column at y 0.
		go.transform.position = new Vector3(x, 0f, 0f);
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		// HomeScript is the only screen script that starts enabled.
		script.enabled = script is HomeScript;
		((dynamic)script).Allref = allref;
		return script;
	}

	/// <summary>A flat picture facing the camera; its box is its position and scale.</summary>
	static GameObject Quad(string name, float x, float y, float width, float height, Texture texture, float z = 0f, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the local position, so x, y and z are relative to the parent
		// whenever there is one.
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		// The scale carries the size: a width of 16 and height of 10 give a 16 by 10 picture.
		go.transform.localScale = new Vector3(width, height, 1f);
		Renderer renderer = go.AddComponent<Renderer>();
		// Each quad gets its own new material, named after the object.
		renderer.sharedMaterial = new Material { name = name, mainTexture = texture };
		return go;
	}

	/// <summary>A button: a picture with a collider, named after its Action_ method.</summary>
	static GameObject Button(string name, float x, float y, float width, float height, Transform parent = null, Texture texture = null)
	{
		// With no texture given, the picture is a placeholder named "button " plus the name, such
		// as "button Play".
		GameObject go = Quad(name, x, y, width, height, texture ?? Art<Texture2D>("button " + name), 0f, parent);
		go.AddComponent<Collider>();
		return go;
	}

	static TextMesh Text(string name, float x, float y, string text)
	{
		GameObject go = new GameObject(name);
		// This is a world position with no parent, at z -0.5 so the text is in front of the quads.
		go.transform.position = new Vector3(x, y, -0.5f);
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>An inactive template at the origin; its clones are activated where they are put.</summary>
	static GameObject Template(string name, float scale, Texture texture = null)
	{
		// Width and height are both the scale, and only when there is a texture; otherwise it
		// makes an empty object at the origin.
		GameObject go = texture != null ? Quad(name, 0f, 0f, scale, scale, texture, -0.1f) : new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Block(string name)
	{
		// A textureless 0.6 cell at z -0.2, hidden so that it only serves as the source for
		// clones.
		GameObject go = Quad(name, 0f, 0f, 0.6f, 0.6f, null, -0.2f);
		go.SetActive(false);
		return go;
	}

	/// <summary>An inactive one-cell flame child of a weapon template.</summary>
	static GameObject Flame(string name, float x, float y, Transform parent)
	{
		// The texture is named after the lower-cased object name, so "Explosion" uses "explosion".
		GameObject go = Quad(name, x, y, 0.6f, 0.6f, Art<Texture2D>(name.ToLowerInvariant()), -0.05f, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>A player: its own SpriteRenderer, Animator and AudioSource, the script disabled.</summary>
	static T Character<T>(string name, float x, float y, Sprite[] idle, RuntimeAnimatorController controller) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		// The player is put at z -1.1, in front of the blocks at -0.2.
		go.transform.position = new Vector3(x, y, -1.1f);
		// An x angle of 330 is the same as -30 degrees.
		go.transform.localEulerAngles = new Vector3(330f, 0f, 0f);
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		// It starts on frame 0, "idle down".
		sprite.sprite = idle[0];
		Animator animator = go.AddComponent<Animator>();
		animator.runtimeAnimatorController = controller;
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		script.enabled = false;
		dynamic fields = script;
		// Every player type must have player, animator and idelimg fields, because dynamic finds
		// them by name.
		fields.player = sprite;
		fields.animator = animator;
		fields.idelimg = idle;
		return script;
	}
}
