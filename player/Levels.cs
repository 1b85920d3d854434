// Stands in for the engine's scenes: the levels that the player builds.
using UnityEngine;

/// <summary>
/// The levels, built in code the way the scenes hold them; a sprite or sound is a named
/// placeholder. Prefabs are made but not added, so they get no frames until instantiated.
/// </summary>
public class Levels
{
	public static void Build(int level)
	{
		switch(level)
		{
		case 0:
			Make("Start", 0, 2, null).AddComponent<Startbutton>();
			Make("Highscores", 0, 1, null).AddComponent<Highscoresbutton>();
			Make("Credits", 0, 0, null).AddComponent<CreditsButton>();
			Make("Quit", 0, -1, null).AddComponent<QuitButton>();
			Make("Music", 0, 0, null).AddComponent<NoDestroyOnLoadScript>();
			break;
		case 1:
			GameObject monitor = Make("Monitor", 0, 0, null);
			monitor.AddComponent<MonitorCutsceneBehaviour>().guiText = monitor.AddComponent<GUIText>();
			monitor.AddComponent<OrganicMovementMonitor>();
			break;
		case 2:
			Cutscene();
			break;
		case 3:
			Game();
			break;
		case 4:
			Make("Highscore table", 0, 0, null).AddComponent<Highscore>();
			break;
		case 5:
			GameObject credits = Make("Credits text", 0, 0, null);
			credits.AddComponent<CreditsScreenSCript>().guiText = credits.AddComponent<GUIText>();
			break;
		}
	}

	static void Cutscene()
	{
		GameObject camera = Make("Main Camera", 0, 0, null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 10;
		camera.AddComponent<CutsceneCameraBehaviour>();
		Paint(Make("Heart", 0, 1, null), "heart").gameObject.AddComponent<CutsceneHeartBehaviour>();
		GameObject monitor = Make("Monitor", 4, 2, null);
		Paint(monitor, "smile");
		CutsceneMonitorBehaviour face = monitor.AddComponent<CutsceneMonitorBehaviour>();
		face.FlickerSprite = new Sprite { name = "flicker" };
		face.TwisteSprite = new Sprite { name = "twisted" };
		Make("Piston", 0, 8, null).AddComponent<CutscenePistonBehaviour>();
		GameObject robot = Make("Robot", 0, 0, null);
		Paint(robot, "robot");
		RobotCutsceneBehaviour hearts = robot.AddComponent<RobotCutsceneBehaviour>();
		hearts.heart1 = Paint(Make("Heart 1", -0.3f, 0.5f, robot), "heart");
		hearts.heart2 = Paint(Make("Heart 2", 0.3f, 0.5f, robot), "heart");
		hearts.heart1.enabled = false;
		hearts.heart2.enabled = false;
	}

	static void Game()
	{
		GameObject robot = Make("Robot", 0, 0, null);
		Paint(robot, "robot");
		robot.AddComponent<Rigidbody2D>();
		robot.AddComponent<Animator>();
		robot.AddComponent<AudioSource>();
		robot.AddComponent<SpawningBehaviour>();
		HeroMovement hero = robot.AddComponent<HeroMovement>();
		hero.StartingSpeed = 5;
		hero.StartingSpeedPerSecond = 0.1f;
		hero.JumpForce = new Vector2(0, 300);
		hero.deathsound = new AudioClip { name = "death" };
		hero.fireSound = new AudioClip { name = "fire" };
		hero.MissilePrefab = Hazard(null, "Rocket", "Lethal", 0, 0);
		hero.MissilePrefab.AddComponent<RocketBehaviour>().Lifetime = 3;
		hero.gibs = Part("Gibs", 0, 0, null);
		hero.gibs.AddComponent<DestroyOnTime>().Timre = 0.5f;
		GibsScript burst = hero.gibs.AddComponent<GibsScript>();
		burst.gameObjects = new GameObject[4];
		for(int i = 0; i < burst.gameObjects.Length; i++)
		{
			burst.gameObjects[i] = Part("Gib", 0, 0, hero.gibs);
			burst.gameObjects[i].AddComponent<Rigidbody2D>();
		}

		GameObject camera = Make("Main Camera", 0, 2, null);
		camera.transform.position = new Vector3(0, 2, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraBehaviour>().follow = robot.transform;
		camera.AddComponent<GlobalColor>();

		Generator2Behaviour generator = Make("Generator", 0, 0, null).AddComponent<Generator2Behaviour>();
		generator.Comparison = robot.transform;
		generator.emptyRoom = Room("Room", 0);
		generator.sawBlade = Hazard(Room("Saw blade room", 0), "Saw blade", "Lethal", 5, -2);
		generator.sawBladeRoof = Hazard(Room("Saw blade roof", 0), "Saw blade", "Lethal", 5, 2);
		generator.TwoSawblades1GameObject = Hazard(Hazard(Room("Two saw blades 1", 0), "Saw blade", "Lethal", 3, -2), "Saw blade", "Lethal", 7, 2);
		generator.TwoSawblades2GameObject = Hazard(Hazard(Room("Two saw blades 2", 0), "Saw blade", "Lethal", 3, -2), "Saw blade", "Lethal", 7, -2);
		generator.SawbladePitGameObject = Hazard(Hazard(Room("Saw blade pit", 0), "Saw blade", "Lethal", 3, -2), "Pit", "Lethal", 7, -3);
		generator.PitGameObject = Hazard(Room("Pit", 0), "Pit", "Lethal", 5, -3);
		generator.TriggerMissleGameObject = Hazard(Room("Missile trap", 0), "Missile trigger", "MissileTrigger", 5, 0);
		// A drop turns the heading a quarter into the shaft, and its end a quarter out of it.
		generator.DropUpGameObject = Hazard(Room("Drop start", 90), "Gravity trigger", "Gravity", 0, 5);
		generator.DropEndGameObject = Hazard(Room("Drop end", 90), "Running trigger", "EnableRunning", 0, 5);
		generator.MiddleGroundElements = new GameObject[] { Tinted("Pipes"), Tinted("Gears") };
	}

	/// <summary>
	/// A room prefab ten units long, or up the shaft.
	/// </summary>
	static GameObject Room(string name, float rotateChange)
	{
		GameObject room = Tinted(name);
		Presetinfo info = room.AddComponent<Presetinfo>();
		info.ContinuePoint = rotateChange == 0 ? new Vector3(10, 0, 0) : new Vector3(0, 10, 0);
		info.RotateChange = rotateChange;
		return room;
	}

	/// <summary>
	/// A prefab whose sprite takes the shared colour.
	/// </summary>
	static GameObject Tinted(string name)
	{
		GameObject tinted = Part(name, 0, 0, null);
		Paint(tinted, name);
		tinted.AddComponent<GetGlobalColor>();
		return tinted;
	}

	/// <summary>
	/// Adds a tagged trigger inside the room, or makes one on its own; returns the room. Saw
	/// blades spin.
	/// </summary>
	static GameObject Hazard(GameObject room, string name, string tag, float x, float y)
	{
		GameObject hazard = Part(name, x, y, room);
		hazard.tag = tag;
		hazard.AddComponent<Collider2D>();
		Paint(hazard, name);
		if(name == "Saw blade")
		{
			hazard.AddComponent<SawBladeBehaviour>().RotatingSpeed = 360;
		}
		return room ?? hazard;
	}

	/// <summary>
	/// A live object of the level, a child where a parent is given.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent)
	{
		GameObject made = Part(name, x, y, parent);
		Engine.Add(made);
		return made;
	}

	/// <summary>
	/// An object that is not live: a prefab, or a part of one.
	/// </summary>
	static GameObject Part(string name, float x, float y, GameObject parent)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		made.transform.parent = parent == null ? null : parent.transform;
		return made;
	}

	static SpriteRenderer Paint(GameObject on, string art)
	{
		SpriteRenderer renderer = on.AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite { name = art };
		return renderer;
	}
}
