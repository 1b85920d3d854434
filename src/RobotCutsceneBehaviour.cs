using UnityEngine;

public class RobotCutsceneBehaviour : MonoBehaviour {
	public SpriteRenderer heart1;
	public SpriteRenderer heart2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The hearts appear at 5 seconds; the robot is removed at 11.3, just after the piston
		// starts falling.
		if(CutsceneCameraBehaviour.CutsceneTime > 5)
		{
			heart1.enabled = true;
			heart2.enabled = true;
			Debug.Log("NYAN");
		}
		if(CutsceneCameraBehaviour.CutsceneTime>11.3f)
		{
			Destroy(gameObject);
		}
	}
}
