/*
 * Builds the level ahead of the Comparison transform and removes pieces left behind. Each piece's
 * Presetinfo gives the offset to the next spawn point and a turn in degrees, and the generator's
 * own rotation carries these turns to later pieces. Normal mode builds a run of rooms and
 * obstacles until a drop-up piece switches to Vertical mode, which continues until a drop-end
 * piece switches back. currentSegment counts the pieces placed since the last switch.
 */
using UnityEngine;
using System.Collections.Generic;
public class Generator2Behaviour : MonoBehaviour {
	
	private enum BuildMode {Normal ,Vertical};
	
	public GameObject emptyRoom;
	public GameObject sawBlade;
	public GameObject sawBladeRoof;
	public GameObject DropUpGameObject;
	public GameObject DropEndGameObject;
	public GameObject TwoSawblades2GameObject;
	public GameObject SawbladePitGameObject;
	public GameObject PitGameObject;
	public GameObject TriggerMissleGameObject;
	public GameObject TwoSawblades1GameObject;
	public GameObject[] MiddleGroundElements;
	public int DropMinimum = 10;
	public int RunMinimum = 20;
	
	private int currentSegment;
	public Vector3 GeneratePoint;
	public Transform Comparison;
	public float GenerateRange = 30;
	public float DestroyDistance = 31;
	private BuildMode buildMode;
	/// <summary>
	/// Holds every spawned piece in spawn order, decorations included.
	/// </summary>
	private List<GameObject> spawned;
	// Use this for initialization
	void Start ()
	{
		GeneratePoint = transform.position;
		spawned = new List<GameObject>();
		buildMode = BuildMode.Normal;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Destroy();
		Generate();
	}
	
	void Destroy()
	{
		// The two newest entries are never checked, so they stay even when far away.
		for(int i = 0; i < spawned.Count - 2; i++)
		{
			if(Vector3.Distance(spawned[i].transform.position,Comparison.position) > DestroyDistance)
			{
				Destroy(spawned[i]);
				spawned.RemoveAt(i);
				// RemoveAt shifts later items down one place, so the index is stepped back to
				// check the item now at i.
				i--;
			}
		}
	}
	
	void Generate()
	{
		// Keeps placing pieces until the spawn point is GenerateRange away, so one frame may place
		// several.
		while(Vector3.Distance(GeneratePoint,Comparison.position) < GenerateRange)
		{
			GeneratePiece();
		}
	}
	
	void GeneratePiece()
	{
		int buildableCount = 1;
		switch(buildMode)
		{
		case BuildMode.Normal:
			buildableCount = currentSegment < RunMinimum ? 6 : 7;
			// Only every third segment (currentSegment % 3 == 2) may be an obstacle; every other
			// segment gets count 1, forcing case 0. With RunMinimum 20, segment 23 draws from 0–6,
			// so it can be a drop-up, while segment 22 is always an empty room.
			buildableCount = (currentSegment % 3 == 2) ? buildableCount : 1;
			switch(Random.Range(0,buildableCount))
			{
			case 0:
				SpawnIgnoreGenerate(MiddleGroundElements[Random.Range(0,MiddleGroundElements.Length)]);
				SpawnPiece(emptyRoom);
				break;
			case 1:
				SpawnPiece(sawBlade);
				break;
			case 2:
				SpawnPiece(TriggerMissleGameObject);
				break;
			case 3:
				SpawnPiece(TwoSawblades2GameObject);
				break;
			case 4:
				SpawnPiece(SawbladePitGameObject);
				break;
			case 5:
				SpawnPiece(PitGameObject);
				break;
			case 6:
				SpawnPiece(DropUpGameObject);
				buildMode = BuildMode.Vertical;
				// Set to 0 here and raised to 1 at the end of this call, so the new mode counts
				// this piece.
				currentSegment = 0;
				break;
			}
			break;
		case BuildMode.Vertical:
			// The drop end, option 4, cannot appear before DropMinimum vertical segments.
			buildableCount = currentSegment < DropMinimum ? 4 : 5;
			switch(Random.Range(0,buildableCount))
			{
			case 0:
				SpawnPiece(emptyRoom);
				break;
			case 1:
				SpawnPiece(sawBlade);
				break;
			case 2:
				SpawnPiece(sawBladeRoof);
				break;
			case 3:
				SpawnPiece(TwoSawblades1GameObject);
				break;
			case 4:
				SpawnPiece(DropEndGameObject);
				buildMode = BuildMode.Normal;
				currentSegment = 0;
				break;
			}
			break;
		}
		currentSegment++;
	}
	
	void SpawnPiece(GameObject Piece)
	{
		GameObject spawnedPiece = (GameObject)Instantiate(Piece,GeneratePoint,transform.rotation);
		spawned.Add(spawnedPiece);
		// The offset is turned by the rotation the piece was placed with, before this piece's own
		// turn is applied.
		GeneratePoint += transform.rotation *spawnedPiece.GetComponent<Presetinfo>().ContinuePoint;
		transform.Rotate(0,0,spawnedPiece.GetComponent<Presetinfo>().RotateChange);
	}
	
	/// <summary>
	/// Places a decoration at the current point without moving it, so the room placed next shares
	/// that spot; it is still tracked for removal.
	/// </summary>
	void SpawnIgnoreGenerate(GameObject Piece)
	{
		GameObject spawnedPiece = (GameObject)Instantiate(Piece,GeneratePoint,transform.rotation);
		spawned.Add(spawnedPiece);
	}
}
