using UnityEngine;

public class Highscoresbutton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Clears any pending score so opening the table from the menu does not prompt for a name.
		SpawningBehaviour.hiscore = -1;
		Application.LoadLevel(4);
	}
}
