/*
 * Holds round state in statics shared across scripts: the dead flag, the respawn countdown, the
 * respawn point and the best round time. Kill marks death and starts the countdown, and Countdown
 * reloads the current scene when it runs out. Start then resets the round and points gravity down
 * again.
 */
using UnityEngine;

public class SpawningBehaviour : MonoBehaviour
{
	public static bool Dead = false;
	public float RespawnTime = 1;
	public static float RespawnTimeleft;
	public static float RespawnTimeStatic = 1;
	/// <summary>
	/// -1 means no time recorded; it is the longest round since the last reset to -1.
	/// </summary>
	public static float hiscore = -1;
	public static Vector3 respawnPosition;
	float roundTime;
	
	// Use this for initialization
	void Start () 
	{
		respawnPosition = transform.position;
		Dead = false;
		// Copied into a static so the static Kill can use the value set on this instance.
		RespawnTimeStatic = RespawnTime;
		if(Physics2D.gravity.y > 0)
		{
			// World gravity stays as it is across scene loads, so a round that ended upside down
			// is set right here.
			Physics2D.gravity *= -1;
		}
		roundTime = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Countdown();
		roundTime += Time.deltaTime;
		if(roundTime > hiscore)
		{
			hiscore = roundTime;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(4);
		}
	}
	
	public static void Countdown()
	{
		if(RespawnTimeleft > 0)
		{
			RespawnTimeleft -= Time.deltaTime;
			if(RespawnTimeleft <= 0)
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
	
	public static void Kill()
	{
		Dead = true;
		RespawnTimeleft = RespawnTimeStatic;
	}
}
