/*
 * Checks the main menu at level 0 and the scenes it leads to: the intro at 1, the cutscene at 2,
 * the table at 4 and the credits at 5. Each test starts a level through Play.Begin, advances time
 * with Play.Run or single Engine.Frame calls, and asserts on Application.loadedLevel and on live
 * objects. Text scenes are checked by the length of their GUIText as it types out.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 6 and 15: the menu, the intro, the cutscene, the credits and quitting.
/// </summary>
public class MenuTests
{
	[Fact]
	public void StartLoadsTheIntro()
	{
		Play.Begin(0);
		Play.Run("click Start");
		// Start loads level 1, which holds the intro monitor.
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Play.Get<MonitorCutsceneBehaviour>());
	}

	[Fact]
	public void HighscoresOpensTheTableWithNoNamePrompt()
	{
		Play.Begin(0);
		// A pending score of 50 must not bring up the name prompt when the table is opened from
		// the menu.
		SpawningBehaviour.hiscore = 50;
		Play.Run("click Highscores");
		string table = Play.Run("wait 0.02");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Contains("gui No one: 0", table);
		Assert.DoesNotContain("Your name", table);
	}

	[Fact]
	public void CreditsTypeOutThenTheMenuReturns()
	{
		Play.Begin(0);
		Play.Run("click Credits");
		Assert.Equal(5, Application.loadedLevel);
		GUIText credits = Play.Get<GUIText>();
		// After 10 seconds, 10 characters show.
		Play.Run("wait 10");
		Assert.Equal(10, credits.text.Length);
		// The text stops at its end: 116 characters, shown for three seconds.
		Play.Run("wait 108");
		// At 118 seconds all 116 characters show and level 5 is still loaded; 1.1 seconds later
		// the menu, level 0, is back.
		Assert.Equal(116, credits.text.Length);
		Assert.Equal(5, Application.loadedLevel);
		Play.Run("wait 1.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Play.Begin(0);
		// Clicking Quit sets the engine's quit flag.
		Play.Run("click Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void IntroTypesDriftsInACircleAndLoadsTheCutscene()
	{
		Play.Begin(1);
		Transform monitor = Play.Get<OrganicMovementMonitor>().transform;
		GUIText message = Play.Get<GUIText>();
		// At 0.6 seconds the monitor is 0.35 to 0.42 from the origin, and at 1.2 seconds it is
		// back at the origin, having gone round a circle through it.
		Play.Run("wait 0.6");
		Assert.InRange(monitor.position.magnitude, 0.35f, 0.42f);
		Play.Run("wait 0.6");
		Assert.InRange(monitor.position.magnitude, 0, 0.001f);
		// One character shows at 1.2 seconds.
		Assert.Equal(1, message.text.Length);
		// The text stops at its end: 152 characters, shown for three seconds.
		Play.Run("wait 153");
		// At 154.2 seconds the whole text shows and the intro is still loaded; by 155.2 seconds
		// the cutscene, level 2, has loaded.
		Assert.Equal(152, message.text.Length);
		Assert.Equal(1, Application.loadedLevel);
		Play.Run("wait 1");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CutsceneRunsOnTheSharedClock()
	{
		Play.Begin(2);
		Camera camera = Camera.main;
		RobotCutsceneBehaviour robot = Play.Get<RobotCutsceneBehaviour>();
		Transform piston = Play.Get<CutscenePistonBehaviour>().transform;
		// The waits add up to 4.9, 5.1, 8.4, 8.6, 11.1, 11.4, 12.8 and 13.1 seconds on the
		// cutscene clock.
		Play.Run("wait 4.9");
		Assert.Equal(5.1f, camera.orthographicSize, 1);
		// The camera is still zoomed out at 5.1, and both hearts switch on between 4.9 and 5.1
		// seconds.
		Assert.False(robot.heart1.enabled || robot.heart2.enabled);
		Play.Run("wait 0.2");
		Assert.True(robot.heart1.enabled && robot.heart2.enabled);
		Play.Run("wait 3.3");
		Assert.Equal(4.5f, camera.orthographicSize, 1);
		// The heart object disappears between 8.4 and 8.6 seconds.
		Assert.NotNull(Play.Get<CutsceneHeartBehaviour>());
		Play.Run("wait 0.2");
		Assert.Null(Play.Get<CutsceneHeartBehaviour>());
		Play.Run("wait 2.5");
		// At 11.1 seconds the piston still stands at height 8 and the robot is live; by 11.4
		// seconds the piston is coming down and the robot is gone.
		Assert.Equal(8, piston.position.y);
		Assert.NotNull(Play.Get<RobotCutsceneBehaviour>());
		Play.Run("wait 0.3");
		Assert.InRange(piston.position.y, 6, 7.9f);
		Assert.Null(Play.Get<RobotCutsceneBehaviour>());
		Play.Run("wait 1.4");
		// By 12.8 seconds the piston rests on its Target, and level 3 loads by 13.1 seconds.
		Assert.Equal(piston.GetComponent<CutscenePistonBehaviour>().Target, piston.position.y);
		Assert.Equal(2, Application.loadedLevel);
		Play.Run("wait 0.3");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MonitorFlickersInItsWindowsAndGlidesToItsTarget()
	{
		Play.Begin(2);
		CutsceneMonitorBehaviour monitor = Play.Get<CutsceneMonitorBehaviour>();
		SpriteRenderer face = monitor.GetComponent<SpriteRenderer>();
		List<string> shown = new List<string>();
		List<float> changes = new List<float>();
		float distance = float.MaxValue;
		// Runs frame by frame until the cutscene clock reaches 11, logging each sprite change with
		// its time and requiring the monitor to come strictly closer to the fixed point on every
		// frame.
		while(CutsceneCameraBehaviour.CutsceneTime < 11)
		{
			Engine.Frame(null);
			if(shown.Count == 0 || shown[shown.Count - 1] != face.sprite.name)
			{
				shown.Add(face.sprite.name);
				changes.Add(CutsceneCameraBehaviour.CutsceneTime);
			}
			float now = Vector3.Distance(monitor.transform.position, new Vector3(-2.254425f, 0, 0));
			Assert.True(now < distance);
			distance = now;
		}
		// A smile, two flickers back to the smile, then the twisted face.
		Assert.Equal(new[] { "smile", "flicker", "smile", "flicker", "twisted" }, shown);
		// Each change after the first must come within 1.5 frames at 60 a second, that is 0.025
		// seconds, of the start of its window.
		float[] windows = { 10.0f, 10.1f, 10.5f, 10.55f };
		for(int i = 0; i < windows.Length; i++)
		{
			Assert.InRange(changes[i + 1], windows[i], windows[i] + 1.5f / 60);
		}
	}

	[Fact]
	public void MusicSurvivesEachLoadUntilTheIntro()
	{
		Play.Begin(0);
		// The same Music object must stay live through the table, Return and Start, and be gone
		// 0.02 seconds into the intro.
		GameObject music = Play.Find("Music");
		Play.Run("click Highscores");
		Play.Run("wait 0.02");
		Play.Run("button Return");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains(music, Engine.live);
		Play.Run("click Start");
		Assert.Contains(music, Engine.live);
		Play.Run("wait 0.02");
		Assert.Null(Play.Find("Music"));
	}
}
