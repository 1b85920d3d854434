using UnityEngine;

public class GibsScript : MonoBehaviour {
	public GameObject[] gameObjects;
	// Use this for initialization
	void Start ()
	{
		for(int i = 0; i < gameObjects.Length;i++)
		{
			// Each gib gets a push of 1500 in a random direction.
			gameObjects[i].rigidbody2D.AddForce(new Vector2(Random.Range(-1f,1f),Random.Range(-1f,1f)).normalized * 1500);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
