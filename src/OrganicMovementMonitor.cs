using UnityEngine;

public class OrganicMovementMonitor : MonoBehaviour {
	Vector3 organicTranslate;
	public float Amount = 1;
	public float OrganicRotate = 5;
	// Use this for initialization
	void Start ()
	{
		organicTranslate = Vector3.down;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The direction turns OrganicRotate degrees per frame, so the object drifts in a small
		// circle.
		organicTranslate = Quaternion.Euler(0,0,OrganicRotate) * organicTranslate;
		transform.Translate(organicTranslate * Amount * Time.deltaTime);
	}
}
