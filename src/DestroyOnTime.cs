using UnityEngine;

public class DestroyOnTime : MonoBehaviour {
	/// <summary>
	/// Seconds left before this object destroys itself.
	/// </summary>
	public float Timre;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Timre -= Time.deltaTime;
		if(Timre < 0)
		{
			Destroy(gameObject);
		}
	}
}
