// The two scenes, built in code as the editor would have laid them out: every object that the
// scripts' public fields name, with blank placeholders for art and sound.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.Scene("s", Bird);
		Host.Scene("nuts", Nuts);
	}

	static GameObject Obj(string name, float x, float y, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Hidden(string name)
	{
		var go = Obj(name, 0, 0);
		go.SetActive(false);
		return go;
	}

	static GUIText Text(string name, float x, float y, string text, GameObject parent = null)
	{
		var gui = Obj(name, x, y, parent).AddComponent<GUIText>();
		gui.text = text;
		return gui;
	}

	/// <summary>A GUITexture at viewport x, y, with its width and height as localScale.</summary>
	static GUITexture Texture(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		var gui = Obj(name, x, y, parent).AddComponent<GUITexture>();
		gui.transform.localScale = new Vector3(width, height, 1);
		gui.texture = Art(name);
		return gui;
	}

	static Texture2D Art(string name) => new Texture2D { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Box(GameObject go, float width, float height) => go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);

	static void Box2D(GameObject go, float y, float width, float height)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.offset = new Vector2(0, y);
		box.size = new Vector2(width, height);
	}

	static void Setup()
	{
		Screen.width = 800;
		Screen.height = 480;
		var camera = Obj("Main Camera", 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 5;
	}

	static GameObject Mover(string name, string tag)
	{
		var go = Host.Prefab(name);
		go.tag = tag;
		go.AddComponent<move>();
		return go;
	}

	static void Bird()
	{
		Setup();
		var tree = Mover("tree", "tree");
		Box2D(tree, 3.5f, 1, 4);
		Box2D(tree, -3.5f, 1, 4);
		var gate = Mover("scoreCollision", "s");
		Box2D(gate, 0, 0.2f, 10);
		var grass = Mover("grass", "tree");
		Box2D(grass, 0, 3, 1);
		var spawner = Obj("spawner", 0, 0);
		var thrower = spawner.AddComponent<throwTree>();
		thrower.tree = tree;
		thrower.scoreCollision = gate;
		thrower.grass = grass;
		spawner.AddComponent<crassScript>().tree = grass;
		spawner.AddComponent<treeScript>().tree = tree;
		spawner.AddComponent<ScoreCollider>().scoreCollider = gate;

		var bird = Obj("bird", -2, 0);
		Box2D(bird, 0, 0.5f, 0.5f);
		bird.AddComponent<Rigidbody2D>();
		bird.AddComponent<Animator>();
		bird.AddComponent<AudioSource>();
		var c = bird.AddComponent<birdController>();
		c.mesh = Obj("mesh", 0, 0, bird).transform;
		c.force = 250;
		c.flapp = Clip("flap");
		c.hit = Clip("hit");
		c.coin = Clip("coin");
		c.day = Obj("day", 0, 0);
		c.night = Obj("night", 0, 0);
		c.guiScore = Text("guiScore", 0.5f, 0.9f, "0");
		c.tableScore = Obj("tableScore", 0, 0);
		c.tableScoreGUINumber = Text("tableScoreGUINumber", 0.6f, 0.6f, "0", c.tableScore);
		c.tableBestGUINumber = Text("tableBestGUINumber", 0.6f, 0.5f, "0", c.tableScore);
		c.startObject = Texture("startObject", 0.5f, 0.6f, 0.3f, 0.2f).gameObject;
		c.startObject.AddComponent<GuiRatioFixer>();
		c.play = Texture("play", 0.5f, 0.3f, 0.1f, 0.1f);
		c.play.gameObject.AddComponent<GUIAspectRatioScale>();
	}

	/// <summary>A menu nut, named by its tag, that cracks when tapped.</summary>
	static void MenuNut(string tag, float x, GameObject menu, Transform crack)
	{
		var nut = Obj(tag, x, 0, menu);
		nut.tag = tag;
		Box(nut, 2, 2);
		nut.AddComponent<menuNutHealth>().Crack = crack;
		nut.AddComponent<rotateMenuNuts>();
	}

	static GameObject Menu(GameObject menu, string prefix, Transform crack)
	{
		MenuNut(prefix + "walnut", -4, menu, crack);
		MenuNut(prefix + "almond", 0, menu, crack);
		MenuNut(prefix + "hazelnut", 4, menu, crack);
		return menu;
	}

	static GameObject Thrown(string name, string tag)
	{
		var nut = Host.Prefab(name);
		nut.tag = tag;
		Box(nut, 1, 1);
		nut.AddComponent<Rigidbody>();
		return nut;
	}

	/// <summary>The five nuts of a mode, in the order almond, cashew, hazelnut, peanut, walnut.</summary>
	static GameObject[] ThrownNuts(string tag, Transform crack)
	{
		var nuts = new GameObject[5];
		var names = new[] { "almond", "cashew", "hazelnut", "peanut", "walnut" };
		for (var i = 0; i < 5; i++)
		{
			nuts[i] = Thrown(names[i], tag);
			nuts[i].AddComponent<enemyHelth>().Crack = crack;
			nuts[i].AddComponent<rotate>();
		}
		return nuts;
	}

	static void Nuts()
	{
		Setup();
		Obj("background", 0, 0).AddComponent<backgrounRotate>();
		var crack = Host.Prefab("crack").transform;
		var hit = Obj("NutHit", 0, -8);
		Box(hit, 40, 2);
		hit.AddComponent<AudioSource>();
		var n = hit.AddComponent<NutHit>();
		n.music = Clip("music");
		n.nutLooseAudio = Clip("nutLoose");
		n.clockAlarm = Clip("clockAlarm");

		n.mainmenu = Menu(Obj("mainmenu", 0, 0), "m", crack);
		n.submenu = Menu(Hidden("submenu"), "s", crack);
		n.submenu.AddComponent<subMenu>();
		n.ClassicgameOver = Menu(Hidden("ClassicgameOver"), "c", crack);
		n.ClassicgameOver.AddComponent<afterLoose>();
		n.classicEndScore = Text("classicEndScore", 0.5f, 0.75f, "", n.ClassicgameOver);
		n.TimegameOver = Menu(Hidden("TimegameOver"), "t", crack);
		n.TimegameOver.AddComponent<afterLoose>();
		n.timeEndScore = Text("timeEndScore", 0.5f, 0.75f, "", n.TimegameOver);

		var throwfx = Clip("throw");
		n.classicLevel = Hidden("classicLevel");
		n.classicLevel.AddComponent<AudioSource>();
		var classic = ThrownNuts("Classicenemy", crack);
		var thrower = n.classicLevel.AddComponent<NutThrow>();
		(thrower.almond1, thrower.cashew1, thrower.hazelnut1, thrower.peanut1, thrower.walnut1) = (classic[0], classic[1], classic[2], classic[3], classic[4]);
		thrower.throwfx = throwfx;
		thrower.chestNut = Thrown("chestnut", "chestnut");
		var chestnut = thrower.chestNut.AddComponent<chestnut>();
		chestnut.Crack = crack;
		chestnut.blood = Host.Prefab("blood").transform;
		var chestThrower = n.classicLevel.AddComponent<chestNutThrow>();
		chestThrower.throwfx = throwfx;
		chestThrower.chestNut = Thrown("chestnut", "chestnut");
		chestThrower.chestNut.AddComponent<timeChestnut>().minusTenPoint = Host.Prefab("minusTen");
		n.scoregui = Text("score", 0.5f, 0.92f, "0", n.classicLevel);
		n.GUIHighScore = Text("best", 0.25f, 0.92f, "", n.classicLevel);
		n.lifeG = Art("lifeGreen");
		n.lifeR = Art("lifeRed");
		n.life1 = Texture("life1", 0.75f, 0.92f, 0.05f, 0.08f, n.classicLevel);
		n.life2 = Texture("life2", 0.81f, 0.92f, 0.05f, 0.08f, n.classicLevel);
		n.life3 = Texture("life3", 0.87f, 0.92f, 0.05f, 0.08f, n.classicLevel);

		n.timeLevel = Hidden("timeLevel");
		n.timeLevel.AddComponent<AudioSource>();
		var timed = ThrownNuts("Timeenemy", crack);
		var timeThrower = n.timeLevel.AddComponent<TimeNutThrow>();
		(timeThrower.almond1, timeThrower.cashew1, timeThrower.hazelnut1, timeThrower.peanut1, timeThrower.walnut1) = (timed[0], timed[1], timed[2], timed[3], timed[4]);
		timeThrower.throwfx = throwfx;
		n.time = Text("time", 0.75f, 0.92f, "1 : 30", n.timeLevel);
		n.timeScoregui = Text("timeScore", 0.5f, 0.92f, "0", n.timeLevel);
		n.timeGuiHighScore = Text("timeBest", 0.25f, 0.92f, "", n.timeLevel);
		var clock = Text("clock", 0.9f, 0.92f, "1:30", n.timeLevel);
		clock.gameObject.AddComponent<timeCount>().time = clock;

		n.PauseGame = Texture("pause", 0.06f, 0.9f, 0.08f, 0.13f);
		n.ResumeButton = Texture("resume", 0.5f, 0.75f, 0.2f, 0.1f);
		n.RestartButton = Texture("restart", 0.5f, 0.62f, 0.2f, 0.1f);
		n.QuitButton = Texture("quit", 0.5f, 0.49f, 0.2f, 0.1f);
		n.timePauseGame = Texture("pause", 0.06f, 0.9f, 0.08f, 0.13f);
		n.timeResumeButton = Texture("resume", 0.5f, 0.75f, 0.2f, 0.1f);
		n.timeRestartButton = Texture("restart", 0.5f, 0.62f, 0.2f, 0.1f);
		n.timeQuitButton = Texture("quit", 0.5f, 0.49f, 0.2f, 0.1f);
		n.musicTexture = Art("musicOn");
		n.MmusicTexture = Art("musicOff");
		n.soundTexture = Art("soundOn");
		n.MsoundTexture = Art("soundOff");
		n.musicButton = Texture("music", 0.78f, 0.9f, 0.08f, 0.13f);
		n.musicButton.texture = n.musicTexture;
		n.soundsButton = Texture("sound", 0.9f, 0.9f, 0.08f, 0.13f);
		n.soundsButton.texture = n.soundTexture;
		n.ads = Texture("ads", 0.5f, 0.06f, 0.6f, 0.1f).gameObject;
		n.gameLogo = Texture("gameLogo", 0.5f, 0.8f, 0.4f, 0.2f).gameObject;
		n.gameLogo.AddComponent<guiRatio>();
		n.newBest = Texture("newBest", 0.5f, 0.62f, 0.2f, 0.08f).gameObject;
		n.GameOverGUI = Texture("GameOverGUI", 0.5f, 0.5f, 0.4f, 0.2f);
	}
}
