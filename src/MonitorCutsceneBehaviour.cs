/*
 * Types a fixed message into a GUIText one character at a time, then loads scene 2 three seconds
 * after the whole text is shown.
 */
using UnityEngine;

public class MonitorCutsceneBehaviour : MonoBehaviour {
	public GUIText guiText;
	private float counter;
	public float characterSpeed = 1;
	/// <summary>
	/// The run of spaces after the first line adds no visible text, so it reads as a pause of one
	/// characterSpeed per space.
	/// </summary>
	private string fullstring = ">Get(Love);              \n\n\n>ACCESS DENIED\n>I'm afraid I can't be your valentine...\n\nWARNING: Feelings disabled. Reach the\nheart-core for manual reboot.";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		counter += Time.deltaTime;
		guiText.text = fullstring.Substring(0,Mathf.Min(Mathf.RoundToInt(counter /characterSpeed),fullstring.Length));
		if(counter > fullstring.Length * characterSpeed + 3)
		{
			Application.LoadLevel(2);
		}
	}
}
