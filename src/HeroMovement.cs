/*
 * Controls the player. While alive, the player runs right at a rising speed, or moves by input
 * when auto-run is off; it jumps only when its vertical speed is near zero and turns to match
 * gravity. Trigger tags kill the player, flip gravity, restore running or fire a rocket. Death and
 * respawn timing live in SpawningBehaviour's static state, which CheckDead reads every frame.
 */
using UnityEngine;

public class HeroMovement : MonoBehaviour
{
	public Vector2 JumpForce = Vector2.zero;
	public float VelocityJumpLimit = 0.05f;
	public float GravityScale = 1;
	public float RotationSpeed = 180;
	public bool Running = true;
	public float MovementSpeed = 1;
	public float StartingSpeed;
	private float currentSpeed;
	public float StartingSpeedPerSecond;
	private SpriteRenderer spriteRenderer;
	public GameObject MissilePrefab;
	private Animator animator;
	public AudioClip deathsound;
	public AudioClip fireSound;
	public GameObject gibs;
	
	// Use this for initialization
	void Start ()
	{
		currentSpeed = StartingSpeed;
		spriteRenderer = GetComponent<SpriteRenderer>();
		animator = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!CheckDead())
		{
		MovePlayer();
		JumpCheck();
		RotateAccordingToGravity();
		}
		// This runs even while dead, so the animation still follows the body's vertical velocity.
		animator.SetFloat("yVelocity", rigidbody2D.velocity.y);
	}
	
	void MovePlayer()
	{
		if(Running)
		{
			// Speed grows linearly: with StartingSpeed 5 and StartingSpeedPerSecond 0.1 it gains
			// 0.5 per second, reaching 10 after 10 seconds.
			currentSpeed += StartingSpeed * StartingSpeedPerSecond * Time.deltaTime;
			transform.Translate(Vector3.right * currentSpeed * Time.deltaTime);
		}
		else
		{
			transform.Translate(Input.GetAxis("Horizontal") * Time.deltaTime * MovementSpeed,0,0); 
		}
	}
	
	void JumpCheck()
	{
		if(Input.GetButtonDown("Jump"))
		{
			// A jump needs |velocity.y| below the limit, which holds when resting and also briefly
			// at the top of an arc.
			if(rigidbody2D.velocity.y < VelocityJumpLimit)
			{
				if(rigidbody2D.velocity.y > -VelocityJumpLimit)
				{
					Jump();
				}
			}
		}
	}
	
	void RotateAccordingToGravity()
	{
		if(Physics2D.gravity.y < 0)
		{
			if(transform.eulerAngles.z != 0 )
			{
				transform.Rotate(new Vector3(0,0,-RotationSpeed * Time.deltaTime));
				if(transform.eulerAngles.z < 0 || transform.eulerAngles.z > 180.05f)
				{
					transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
				}
			}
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
		}
	}
	
	void Jump()
	{
		// The force sign follows gravity, so the jump always pushes away from it.
		rigidbody2D.AddForce(JumpForce * -Mathf.Sign(Physics2D.gravity.y));
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Lethal")
		{
			Die();
		}
		if(other.tag == "Gravity")
		{
			SwitchGravity();
			// This halving pairs with the doubling under EnableRunning. The trigger object is
			// destroyed so the flip fires once.
			GravityScale /= 2;
			Running = false;
			Destroy(other.gameObject);
		}
		if(other.tag == "EnableRunning")
		{
			Running = true;
			GravityScale *= 2;
		}
		if(other.tag == "MissileTrigger")
		{
			Vector3 MissileDirection;
			// With gravity down, s = -Sign(gravity) = 1, so the rocket starts 5 units above and,
			// after the next lines, 14 units left, moving right. With gravity up it starts below
			// and to the right, moving left.
			Vector3 MissilePosition = transform.position + new Vector3(0,-Mathf.Sign(Physics2D.gravity.y) * 5,0);
			Vector2 MissileSpeed = new Vector2(30,10);
			Vector3 MissileScale = new Vector3(-Mathf.Sign(Physics2D.gravity.y) * 1,1,1);
			MissileDirection = -Mathf.Sign(Physics2D.gravity.y) * Vector3.right;
			MissilePosition += new Vector3(-Mathf.Sign(Physics2D.gravity.y) * -14,0,0);
			// This final scale is -1 in x when gravity points down and 1 when it points up.
			MissileScale = new Vector3(-Mathf.Sign(Physics2D.gravity.y) * -1,1,1);
			GameObject missile = (GameObject)Instantiate(MissilePrefab,MissilePosition, Quaternion.identity);
			audio.clip = fireSound;
			audio.Play();
			RocketBehaviour rocket = missile.GetComponent<RocketBehaviour>();
			rocket.Direction = MissileDirection;
			// The rocket homes vertically toward the height the player had when the trigger fired.
			rocket.yTarget = transform.position.y;
			rocket.Speed = MissileSpeed;
			missile.transform.localScale = MissileScale;
		}
	}
	
	void SwitchGravity()
	{
		// Only the y sign flips, and any x component is set to zero.
		Physics2D.gravity = new Vector2(0,-Physics2D.gravity.y);
	}
	
	void Die()
	{
		// Kill starts the respawn countdown; the player is moved to the respawn point at once, and
		// the scene reload follows when the countdown ends.
		SpawningBehaviour.Kill();
		GameObject gib = (GameObject)Instantiate(gibs,transform.position,Quaternion.identity);
		audio.clip = deathsound;
		audio.Play();
		// When gravity points up, the multiplier is -1, so the gibs are mirrored.
		gib.transform.localScale *= -Mathf.Sign(Physics2D.gravity.y);
		rigidbody2D.velocity = Vector2.zero;
		transform.position = SpawningBehaviour.respawnPosition;
	}
	
	bool CheckDead()
	{
		if(SpawningBehaviour.Dead)
		{
			// With gravity scale 0, the body doesn't fall while waiting for the reload.
			rigidbody2D.gravityScale = 0;
		}
		else
		{
			rigidbody2D.gravityScale = GravityScale;
		}
		return SpawningBehaviour.Dead;
	}
}
