using UnityEngine;

public class Presetinfo : MonoBehaviour {
	public float RotateChange;
	/// <summary>
	/// Where the next piece starts, relative to this one, before the generator's rotation is
	/// applied.
	/// </summary>
	public Vector3 ContinuePoint = Vector2.zero;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
