using UnityEngine;

public class SawBladeBehaviour : MonoBehaviour {
	public float RotatingSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second; negative values turn it the other way.
		transform.Rotate(new Vector3(0,0,RotatingSpeed * Time.deltaTime));
	}
}
