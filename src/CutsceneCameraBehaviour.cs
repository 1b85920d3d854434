using UnityEngine;

public class CutsceneCameraBehaviour : MonoBehaviour {
	/// <summary>
	/// Static clock shared by every cutscene script; it is never reset here, so it keeps counting
	/// across loads.
	/// </summary>
	public static float CutsceneTime;
	public float Zoomspeed = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(CutsceneTime < 5.5f)
		{
		Camera.main.orthographicSize -= Zoomspeed * Time.deltaTime;
		}
		if(CutsceneTime > 13)
		{
			// Thirteen seconds in, the cutscene ends by loading scene 3.
			Application.LoadLevel(3);
		}
		CutsceneTime += Time.deltaTime;
	}
}
