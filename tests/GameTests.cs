/*
 * Drives the game level, loaded as level 3, and checks the robot's movement, the level generator,
 * gravity rooms, the missile, death and respawn, the score and the shared colour. Each test starts
 * with Play.Begin, which resets the engine's static state. It then advances time with Play.Run
 * commands, single Engine.Frame calls or Play.Follow, which moves the robot to the generator's
 * build point each frame until a condition holds or 5000 frames pass. Assertions read objects
 * straight from Engine.live, so a test only sees pieces the generator has built by then.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 7 to 12 and 14: the game level.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Returns the first live object that has the given tag and also a 2D collider, or null if none
	/// does; Play.Find and Play.Get match only by name or by component.
	/// </summary>
	static GameObject Tagged(string tag)
	{
		return Engine.live.Find(live => live.tag == tag && live.GetComponent<Collider2D>() != null);
	}

	[Fact]
	public void RobotSpeedsUpJumpsOnlyFromRestAndTheCameraFollows()
	{
		Play.Begin(3);
		// Two seconds at a speed starting at 5 and growing by 0.5 each second cover 5·2 + 0.5·2²/2
		// = 11 units, hence the 10.95 to 11.05 window.
		Play.Run("wait 2");
		Transform robot = Play.Get<HeroMovement>().transform;
		// 5 units a second, rising 0.5 each second.
		Assert.InRange(robot.position.x, 10.95f, 11.05f);
		// The first press gives an upward speed of 5, and the animator's yVelocity parameter
		// carries the same value.
		Play.Run("press Jump");
		Assert.Equal(5, robot.rigidbody2D.velocity.y, 3);
		Assert.Equal(5, robot.GetComponent<Animator>().GetFloat("yVelocity"), 3);
		// A second press while rising must leave the speed at 5, because a jump is accepted only
		// from rest.
		Play.Run("press Jump");
		Assert.Equal(5, robot.rigidbody2D.velocity.y, 3);
		// The camera keeps the robot's x and stays 2 units above it.
		Transform camera = Camera.main.transform;
		Assert.Equal(robot.position.x, camera.position.x);
		Assert.Equal(robot.position.y + 2, camera.position.y);
	}

	[Fact]
	public void LevelIsBuiltAheadAndRemovedBehind()
	{
		Play.Begin(3);
		// One short wait lets the generator build its first stretch before any distance is
		// checked.
		Play.Run("wait 0.02");
		Generator2Behaviour generator = Play.Get<Generator2Behaviour>();
		Transform robot = Play.Get<HeroMovement>().transform;
		// The build point must lie at least GenerateRange from the robot and at most 10 beyond
		// that.
		Assert.InRange(Vector3.Distance(generator.GeneratePoint, robot.position), generator.GenerateRange, generator.GenerateRange + 10);
		// Empty rooms stand on a background element.
		foreach(GameObject room in Engine.live.FindAll(live => live.name == "Room(Clone)"))
		{
			// Each empty room must have a cloned object without Presetinfo at exactly the same x.
			Assert.Contains(Engine.live, live => live.GetComponent<Presetinfo>() == null && live.name.EndsWith("(Clone)") && live.transform.position.x == room.transform.position.x);
		}
		// Moving the robot far back and running one frame puts everything built ahead out of
		// range, and only two cloned objects may remain.
		robot.position = new Vector3(-1000, 0, 0);
		Engine.Frame(null);
		Assert.Equal(2, Engine.live.FindAll(live => live.name.EndsWith("(Clone)")).Count);
	}

	[Fact]
	public void HazardsAndDropsComeOnlyWhereTheRulesAllow()
	{
		Play.Begin(3);
		Generator2Behaviour generator = Play.Get<Generator2Behaviour>();
		// Because seen.Add sits inside the filter, a Presetinfo piece passes only on the first
		// frame it appears, so each piece is checked once.
		HashSet<GameObject> seen = new HashSet<GameObject>();
		string[] shaft = { "Room(Clone)", "Saw blade room(Clone)", "Saw blade roof(Clone)", "Two saw blades 1(Clone)", "Drop end(Clone)" };
		// segment counts pieces since the last change of direction, and shortest keeps the
		// shortest drop seen.
		int segment = 0, drops = 0, shortest = int.MaxValue;
		bool vertical = false;
		Play.Follow(() =>
		{
			foreach(GameObject piece in Engine.live.FindAll(live => live.GetComponent<Presetinfo>() != null && seen.Add(live)))
			{
				// Inside a shaft every piece must come from the shaft list, and a Drop end may
				// close the shaft only after at least DropMinimum pieces.
				if(vertical)
				{
					Assert.Contains(piece.name, shaft);
					vertical = piece.name != "Drop end(Clone)";
					if(!vertical)
					{
						Assert.True(segment >= generator.DropMinimum);
						shortest = Mathf.Min(shortest, segment);
						drops++;
						segment = 0;
					}
				}
				else
				{
					// On a horizontal run, any piece other than a plain Room may appear only where
					// segment % 3 == 2, and pieces reserved for shafts never appear.
					Assert.True(segment % 3 == 2 || piece.name == "Room(Clone)");
					Assert.DoesNotContain(piece.name, new[] { "Saw blade roof(Clone)", "Two saw blades 1(Clone)", "Drop end(Clone)" });
					// A Drop start opens a shaft, which is allowed only once the run has at least
					// RunMinimum pieces.
					vertical = piece.name == "Drop start(Clone)";
					if(vertical)
					{
						Assert.True(segment >= generator.RunMinimum);
						segment = 0;
					}
				}
				// The count is raised after the checks, so the piece that opens or closes a shaft
				// counts as 1 in the new segment.
				segment++;
			}
			// Follow stops after ten drops, or fails after 5000 frames.
			return drops == 10;
		});
		// A drop may end from its tenth segment on.
		Assert.InRange(shortest, generator.DropMinimum, generator.RunMinimum - 1);
	}

	[Fact]
	public void GravityRoomsFlipTurnAndHandOverControl()
	{
		Play.Begin(3);
		HeroMovement hero = Play.Get<HeroMovement>();
		Transform camera = Camera.main.transform;
		// Advances until a gravity trigger is live, so the touch below has something to hit.
		Play.Follow(() => Play.Find("Gravity trigger") != null);
		Play.Run("touch Gravity");
		// The touch turns gravity upward, halves the robot's gravity scale and removes the
		// trigger.
		Assert.True(Physics2D.gravity.y > 0);
		Assert.Equal(0.5f, hero.rigidbody2D.gravityScale);
		Assert.Null(Play.Find("Gravity trigger"));
		// The jump now goes down, and a second one is refused while it moves.
		Play.Run("press Jump");
		Play.Run("press Jump");
		Assert.Equal(-5, hero.rigidbody2D.velocity.y, 3);
		// After 1.1 seconds the robot and the camera have both turned 180 degrees, and the camera
		// sits 2 units below the robot.
		Play.Run("wait 1.1");
		Assert.Equal(180, hero.transform.eulerAngles.z);
		Assert.Equal(180, camera.eulerAngles.z);
		Assert.Equal(hero.transform.position.y - 2, camera.position.y);
		float x = hero.transform.position.x;
		// Horizontal control is expected reversed: axis 1 for one frame at 60 frames a second
		// moves the robot 1/60 of a unit to the left.
		Play.Run("axis 1");
		Assert.Equal(x - 1f / 60, hero.transform.position.x, 4);
		Play.Follow(() => Play.Find("Running trigger") != null);
		// The running trigger turns running on and restores a gravity scale of 1.
		Play.Run("touch EnableRunning");
		Assert.True(hero.Running);
		Assert.Equal(1, hero.rigidbody2D.gravityScale);
		Play.Follow(() => Play.Find("Gravity trigger") != null);
		// A second gravity trigger turns gravity back down, and after 1.1 seconds the robot and
		// camera are back at 0 degrees.
		Play.Run("touch Gravity");
		Play.Run("wait 1.1");
		Assert.True(Physics2D.gravity.y < 0);
		Assert.Equal(0, hero.transform.eulerAngles.z);
		Assert.Equal(0, camera.eulerAngles.z);
	}

	[Fact]
	public void MissileFlies14BehindAndSettlesOnTheRobotsHeight()
	{
		Play.Begin(3);
		Play.Follow(() => Play.Find("Missile trigger") != null);
		HeroMovement hero = Play.Get<HeroMovement>();
		Vector3 at = hero.transform.position;
		// The missile appears 14 units behind and 5 above the robot's position at the touch, and
		// the robot plays its fire sound.
		Play.Run("touch MissileTrigger");
		Transform rocket = Play.Get<RocketBehaviour>().transform;
		Assert.Equal(at.x - 14, rocket.position.x);
		Assert.Equal(at.y + 5, rocket.position.y);
		Assert.True(hero.audio.isPlaying && hero.audio.clip == hero.fireSound);
		// Within 0.6 seconds the missile is level with the recorded height, and its x has gone
		// from 14 behind to 4 ahead, 18 units.
		Play.Run("wait 0.6");
		Assert.Equal(at.y, rocket.position.y);
		Assert.Equal(at.x + 4, rocket.position.x, 3);
		// After 2.5 more seconds no missile is live.
		Play.Run("wait 2.5");
		Assert.Null(Play.Get<RocketBehaviour>());
	}

	[Fact]
	public void DeathBurstsTheGibsAndTheLevelReloads()
	{
		Play.Begin(3);
		// Gravity is flipped first, so the gibs below are expected mirrored, with a y scale of -1.
		Play.Follow(() => Play.Find("Gravity trigger") != null);
		Play.Run("touch Gravity");
		Play.Follow(() => Play.Find("Saw blade") != null);
		Transform saw = Play.Get<SawBladeBehaviour>().transform;
		float turned = saw.eulerAngles.z;
		HeroMovement hero = Play.Get<HeroMovement>();
		Vector3 view = Camera.main.transform.position;
		// The touch takes one frame: the saw turns by RotatingSpeed/60 degrees, wrapped at 360,
		// the death sound plays and the robot is put at the respawn point at once.
		Play.Run("touch Lethal");
		Assert.Equal(saw.GetComponent<SawBladeBehaviour>().RotatingSpeed / 60, (saw.eulerAngles.z - turned + 360) % 360, 3);
		Assert.True(hero.audio.isPlaying && hero.audio.clip == hero.deathsound);
		Assert.Equal(SpawningBehaviour.respawnPosition, hero.transform.position);
		// While the respawn runs, the robot's gravity scale is 0 and the camera stays where it was
		// before the death.
		Play.Run("wait 0.02");
		Assert.Equal(0, hero.rigidbody2D.gravityScale);
		Assert.Equal(view, Camera.main.transform.position);
		GibsScript gibs = Play.Get<GibsScript>();
		Assert.Equal(-1, gibs.transform.localScale.y);
		// Every gib flies off at speed 25.
		Assert.All(gibs.gameObjects, piece => Assert.Equal(25, piece.rigidbody2D.velocity.magnitude, 3));
		// The gibs are gone after 0.5 seconds; 0.5 seconds later the level has reloaded, so the
		// old robot is no longer live, the dead flag is cleared and gravity points down again.
		Play.Run("wait 0.5");
		Assert.Null(Play.Get<GibsScript>());
		Play.Run("wait 0.5");
		Assert.DoesNotContain(hero.gameObject, Engine.live);
		Assert.False(SpawningBehaviour.Dead);
		Assert.True(Physics2D.gravity.y < 0);
	}

	[Fact]
	public void TheBestRoundIsThePendingScore()
	{
		Play.Begin(3);
		Play.Follow(() => Tagged("Lethal") != null);
		// Records hiscore just before the death; Play.Begin starts it at -1.
		float round = SpawningBehaviour.hiscore;
		Play.Run("touch Lethal");
		// After the death and 1.5 seconds, the score must have grown by between 1 and 1.05.
		Play.Run("wait 1.5");
		Assert.InRange(SpawningBehaviour.hiscore, round + 1, round + 1.05f);
		// Escape opens the name prompt, which shows the score rounded to a whole number.
		Play.Run("press Escape");
		Assert.Contains("gui Your name (" + Mathf.RoundToInt(SpawningBehaviour.hiscore) + "): ", Play.Run("wait 0.02"));
	}

	[Fact]
	public void RainbowMovesThroughSixColoursAndEveryRoomTakesIt()
	{
		Play.Begin(3);
		Play.Run("wait 0.02");
		SpriteRenderer room = Play.Find("Room(Clone)").GetComponent<SpriteRenderer>();
		// Each colour is recorded as three 0/1 digits for rounded red, green and blue, starting
		// from the red set by Play.Begin, "100".
		List<string> colours = new List<string> { "100" };
		// Stops after 200 frames or once eight entries are recorded.
		for(int frame = 0; frame < 200 && colours.Count < 8; frame++)
		{
			Engine.Frame(null);
			Color shared = GlobalColor.sceneColor;
			string rounded = "" + Mathf.RoundToInt(shared.r) + Mathf.RoundToInt(shared.g) + Mathf.RoundToInt(shared.b);
			if(rounded != colours[colours.Count - 1])
			{
				colours.Add(rounded);
			}
			// The room sprite must carry the shared colour on every frame.
			Assert.Equal(shared, room.color);
		}
		// Red, magenta, blue, cyan, green, yellow, then red and magenta again: all six colours and
		// the wrap-around.
		Assert.Equal(new[] { "100", "101", "001", "011", "010", "110", "100", "101" }, colours);
	}
}
