using UnityEngine;

public class NoDestroyOnLoadScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Stays alive through scene loads until scene 1 loads, where it destroys itself.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevel == 1)
		{
			Destroy(gameObject);
		}
	}
}
