/*
 * Flies in world space along Direction at Speed.x while homing vertically on yTarget at no more
 * than Speed.y per second, and is destroyed after Lifetime seconds.
 */
using UnityEngine;

public class RocketBehaviour : MonoBehaviour
{
	public Vector3 Direction;
	public Vector2 Speed;
	public float Lifetime;
	public float yTarget;
	private float lifeTime;
	// Use this for initialization
	void Start () {
		lifeTime = Lifetime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float yMaxSpeed = Speed.y * Time.deltaTime;
		// Snaps when the gap is within one step, so the rocket doesn't overshoot back and forth:
		// at Speed.y 10 and deltaTime 0.02 the step is 0.2, so a gap of 0.15 snaps.
		if(Mathf.Abs(transform.position.y-yTarget) < yMaxSpeed)
		{
			transform.position = new Vector3(transform.position.x,yTarget,transform.position.z);
		}
		else if(transform.position.y > yTarget)
		{
			transform.Translate(0,-yMaxSpeed,0,Space.World);
		}
		else
		{
			transform.Translate(0,yMaxSpeed,0,Space.World);
		}
		transform.Translate(Direction * Speed.x * Time.deltaTime,Space.World);
		lifeTime -= Time.deltaTime;
		if(lifeTime < 0)
		{
			Destroy(gameObject);
		}
	}
}
