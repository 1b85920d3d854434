using UnityEngine;

public class CutscenePistonBehaviour : MonoBehaviour {
	public float DownSpeed = 5;
	public float Target = 1.4f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The piston starts falling at 11.2 seconds and clamps at Target so it never sinks below
		// it.
		if(CutsceneCameraBehaviour.CutsceneTime > 11.2f)
		{
			transform.Translate(Vector3.down * DownSpeed * Time.deltaTime);
			if(transform.position.y < Target)
			{
				transform.position = new Vector3(transform.position.x,Target,transform.position.z);
			}
		}
	}
}
