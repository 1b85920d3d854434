using System.IO;
using UnityEngine;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh at a level, in a temporary folder of its own, and drives it.
/// </summary>
static class Play
{
	public static void Begin(int level)
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Engine.live.Clear();
		Engine.quit = false;
		Input.SetAxis("Horizontal", 0);
		Physics2D.gravity = new Vector2(0, -9.81f);
		CutsceneCameraBehaviour.CutsceneTime = 0;
		SpawningBehaviour.Dead = false;
		SpawningBehaviour.RespawnTimeleft = 0;
		SpawningBehaviour.hiscore = -1;
		GlobalColor.sceneColor = Color.red;
		Player.Begin();
		Engine.Load(level);
	}

	public static string Run(string command)
	{
		return Player.Run(command);
	}

	public static GameObject Find(string name)
	{
		return Engine.live.Find(live => live.name == name);
	}

	public static T Get<T>() where T : Component
	{
		GameObject found = Engine.live.Find(live => live.GetComponent<T>() != null);
		return found == null ? null : found.GetComponent<T>();
	}

	/// <summary>
	/// Carries the robot to the generator's build point each frame, as the physics that is not
	/// simulated would carry it along the level, until the condition holds.
	/// </summary>
	public static void Follow(System.Func<bool> done)
	{
		for(int i = 0; i < 5000 && !done(); i++)
		{
			Find("Robot").transform.position = Get<Generator2Behaviour>().GeneratePoint;
			Engine.Frame(null);
		}
		Xunit.Assert.True(done());
	}
}
