using UnityEngine;

public class CreditsButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Scene 5 is the credits screen.
		Application.LoadLevel(5);
	}
}
