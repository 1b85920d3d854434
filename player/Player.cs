// Stands in for the engine's host program: the player, which builds the levels (Levels.cs), runs
// the frames, passes on typed commands and prints what the screen would show.
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's host part: starts at the menu, reads one command a line, runs the frames
/// and prints what the screen would show.
/// </summary>
public class Player
{
	/// <summary>
	/// Starts at the menu and prints its screen before reading any command, so the first screen
	/// needs no frame.
	/// </summary>
	static void Main()
	{
		Begin();
		System.Console.Write(Screen());
		string line;
		// Stops when a script has called Application.Quit or when input ends and ReadLine returns
		// null.
		while(!Engine.quit && (line = System.Console.ReadLine()) != null)
		{
			System.Console.Write(Run(line));
		}
	}

	public static void Begin()
	{
		// Load calls buildLevel, so it must be set first; Load puts the built objects in the live
		// list at once.
		Engine.buildLevel = Levels.Build;
		Engine.Load(0);
	}

	/// <summary>
	/// Runs one command: wait S runs S seconds of frames, every other command one frame.
	/// </summary>
	public static string Run(string line)
	{
		// Splitting into at most two parts keeps spaces in the argument: "click Highscore table"
		// gives the argument "Highscore table".
		string[] words = line.Trim().Split(new char[]{' '}, 2);
		string argument = words.Length > 1 ? words[1] : "";
		float number;
		switch(words[0])
		{
		case "wait":
			if(!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				return "wait takes seconds: " + argument + "\n";
			}
			// Sixty frames a second: wait 1.5 runs 90 frames and wait 0.01 rounds 0.6 up to one
			// frame, while zero or negative runs none but still prints the screen.
			for(int i = 0; i < Mathf.RoundToInt(number * 60) && !Engine.quit; i++)
			{
				Engine.Frame(null);
			}
			break;
		case "click":
			// Only objects already live can be clicked; one made this frame joins at its end.
			GameObject clicked = Engine.live.Find(live => live.name == argument);
			if(clicked == null)
			{
				return "no object named " + argument + "\n";
			}
			// The event runs inside the frame, after any new script's Start and before Update.
			Engine.Frame(() => Engine.Send(clicked, "OnMouseDown", null));
			break;
		case "press":
			if(argument != "Jump" && argument != "Escape")
			{
				return "no button or key " + argument + "\n";
			}
			// Frame clears the pressed set after OnGUI, so the button or key is down for this one
			// frame only.
			Input.Press(argument);
			Engine.Frame(null);
			break;
		case "axis":
			if(!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || Mathf.Abs(number) > 1)
			{
				return "axis takes -1 to 1: " + argument + "\n";
			}
			// The axis keeps this value for every later frame until another axis command.
			Input.SetAxis("Horizontal", number);
			Engine.Frame(null);
			break;
		case "touch":
			// The robot is the first live object with a HeroMovement; the loop then keeps the
			// nearest tagged collider, and a tie keeps the earlier one.
			GameObject robot = Engine.live.Find(live => live.GetComponent<HeroMovement>() != null);
			Collider2D touched = null;
			foreach(GameObject live in Engine.live)
			{
				Collider2D collider = live.GetComponent<Collider2D>();
				if(robot != null && collider != null && live.tag == argument && (touched == null ||
					Vector3.Distance(live.transform.position, robot.transform.position) < Vector3.Distance(touched.transform.position, robot.transform.position)))
				{
					touched = collider;
				}
			}
			if(touched == null)
			{
				return "no robot, or no live collider tagged " + argument + "\n";
			}
			Engine.Frame(() => Engine.Send(robot, "OnTriggerEnter2D", touched));
			break;
		case "type":
			// GUI.drawn still holds what OnGUI drew last frame, since Frame clears it only at its
			// start; text fields are drawn as "<text>".
			if(!GUI.drawn.Exists(drawn => drawn.StartsWith("<")))
			{
				return "no text field on the screen\n";
			}
			GUI.typed = argument;
			Engine.Frame(null);
			break;
		case "button":
			// Buttons are drawn as "[label]", so only a button shown last frame can be pressed.
			if(!GUI.drawn.Contains("[" + argument + "]"))
			{
				return "no button " + argument + " on the screen\n";
			}
			GUI.clicked = argument;
			Engine.Frame(null);
			break;
		default:
			return "unknown command: " + line + "\n";
		}
		// A rejected command returns only its message and runs no frame.
		return Screen();
	}

	/// <summary>
	/// The level, a line for each live object, then what OnGUI drew.
	/// </summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("level " + Application.loadedLevel + "\n");
		foreach(GameObject live in Engine.live)
		{
			// Scale is shown only when it differs from 1, 1, 1.
			screen.Append("  " + live.name + " " + live.transform.position + " z " + live.transform.eulerAngles.z.ToString("0.##", CultureInfo.InvariantCulture));
			Vector3 scale = live.transform.localScale;
			if(scale.x != 1 || scale.y != 1 || scale.z != 1)
			{
				screen.Append(" scale " + scale);
			}
			GUIText text = live.GetComponent<GUIText>();
			SpriteRenderer sprite = live.GetComponent<SpriteRenderer>();
			Rigidbody2D body = live.GetComponent<Rigidbody2D>();
			Camera camera = live.GetComponent<Camera>();
			Animator animator = live.GetComponent<Animator>();
			AudioSource audio = live.GetComponent<AudioSource>();
			if(text != null)
			{
				// Newlines are escaped so each object stays on one line.
				screen.Append(" text \"" + text.text.Replace("\n", "\\n") + "\"");
			}
			if(sprite != null)
			{
				screen.Append(" sprite " + sprite.sprite.name + " colour " + sprite.color + (sprite.enabled ? " shown" : " hidden"));
			}
			if(body != null)
			{
				screen.Append(" velocity " + body.velocity);
			}
			if(camera != null)
			{
				screen.Append(" size " + camera.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture));
			}
			if(animator != null)
			{
				screen.Append(" yVelocity " + animator.GetFloat("yVelocity").ToString("0.##", CultureInfo.InvariantCulture));
			}
			if(audio != null && audio.isPlaying)
			{
				screen.Append(" playing " + audio.clip.name);
			}
			screen.Append("\n");
		}
		foreach(string drawn in GUI.drawn)
		{
			screen.Append("  gui " + drawn + "\n");
		}
		return screen.ToString();
	}
}
