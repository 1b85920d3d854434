using UnityEngine;

public class CutsceneHeartBehaviour : MonoBehaviour {
	public float UpSpeed = 1.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0,UpSpeed * Time.deltaTime,0);
		// Removed once the shared cutscene clock passes 8.5 seconds.
		if(CutsceneCameraBehaviour.CutsceneTime > 8.5f)
		{
			Destroy(gameObject);
		}
	}
}
