using UnityEngine;

public class Startbutton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		Debug.Log("D:");
		// Scene 1 starts the story.
		Application.LoadLevel(1);
	}
}
