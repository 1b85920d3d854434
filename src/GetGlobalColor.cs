using UnityEngine;

public class GetGlobalColor : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame so this sprite follows the shared rainbow tint.
		spriteRenderer.color = GlobalColor.sceneColor;
	}
}
