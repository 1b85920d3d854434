/*
 * Keeps the camera on the followed target while the player is alive and turns it upright or upside
 * down to match the sign of world gravity. The z position is kept so the camera's depth never
 * changes.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour {
	public Transform follow;
	public float RotationSpeed = 180;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!SpawningBehaviour.Dead)
		{
			// The vertical offset sits opposite gravity: with gravity y = -9.81, -Sign gives 1, so
			// the camera sits 2 units above the target.
			transform.position = new Vector3(follow.position.x,follow.position.y +2 * -Mathf.Sign(Physics2D.gravity.y), transform.position.z);
		}
		RotateAccordingToGravity();
	}
	
	void RotateAccordingToGravity()
	{
		if(Physics2D.gravity.y < 0)
		{
			if(transform.eulerAngles.z != 0 )
			{
				transform.Rotate(new Vector3(0,0,RotationSpeed * -Time.deltaTime));
				// A step below zero reads back near 360, which is above 180.05, so the angle snaps
				// to 0 instead of spinning on.
				if(transform.eulerAngles.z < 0 || transform.eulerAngles.z > 180.05f)
				{
					transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
				}
			}
			return;
		}
		if(Physics2D.gravity.y > 0)
		{
			if(transform.eulerAngles.z != 180 )
			{
				transform.Rotate(new Vector3(0,0,RotationSpeed * Time.deltaTime));
				if(transform.eulerAngles.z > 180)
				{
					transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,180);
				}
			}
			return;
		}
	}
}
