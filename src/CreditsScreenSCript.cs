/*
 * Types a fixed text into a GUIText one character at a time, then loads scene 0 three seconds
 * after the whole text is shown.
 */
using UnityEngine;

public class CreditsScreenSCript : MonoBehaviour {
	public GUIText guiText;
	private float counter;
	public float characterSpeed = 1;
	private string fullstring = "Project >Get(Love);\n\nArtwork: Alex R. Morgan\nProgramming: Sam T. Rivers\n\nMusic:\nHelp The Poor - Pursuit Of Courage\n\n";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		counter += Time.deltaTime;
		// With characterSpeed 0.1 and counter 0.46, 4.6 rounds to 5 characters; Min stops the
		// length from passing the end of the text.
		guiText.text = fullstring.Substring(0,Mathf.Min(Mathf.RoundToInt(counter /characterSpeed),fullstring.Length));
		if(counter > fullstring.Length * characterSpeed + 3)
		{
			Application.LoadLevel(0);
		}
	}
}
