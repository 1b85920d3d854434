/*
 * Switches the monitor's sprite by the shared cutscene clock and eases it toward a fixed position
 * each frame.
 */
using UnityEngine;

public class CutsceneMonitorBehaviour : MonoBehaviour {
	public Sprite FlickerSprite;
	public Sprite TwisteSprite;
	private Sprite smileSprite;
	private SpriteRenderer spriteRenderer;
	private Vector3 Target = new Vector3(-2.254425f,0,0);
	// Use this for initialization
	void Start ()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		// The starting sprite is cached so the smile can be restored after the first flicker.
		smileSprite = spriteRenderer.sprite;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float cutsceneTime = CutsceneCameraBehaviour.CutsceneTime;
		// The checks run from the latest threshold down, so each time matches one band: 10.0–10.1
		// flicker, to 10.5 smile, to 10.55 flicker, then twisted.
		if(cutsceneTime > 10.55)
		{
			spriteRenderer.sprite = TwisteSprite;
		}
		else if(cutsceneTime > 10.5f)
		{
			spriteRenderer.sprite = FlickerSprite;
		}
		else if(cutsceneTime > 10.1f)
		{
			spriteRenderer.sprite = smileSprite;
		}
		else if(cutsceneTime > 10.0f)
		{
			spriteRenderer.sprite = FlickerSprite;
		}
		transform.position = Vector3.Slerp(transform.position,Target,0.01f);
	}
}
