/*
 * Cycles the shared static sceneColor around the hue wheel, one channel at a time: red, magenta,
 * blue, cyan, green, yellow, then red again.
 */
using UnityEngine;

public class GlobalColor : MonoBehaviour
{
	public static Color sceneColor = Color.red;
	/// <summary>
	/// Runs from 0 to 5 and picks which channel moves and in which direction.
	/// </summary>
	private int rainbowStage;
	public float rainbowSpeed = 6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		UpdateRainbow();
	}
	
	void UpdateRainbow()
	{
		Color newColor = sceneColor;
		// rainbowSpeed is in channel units per second. A long frame can give more than 1, so the
		// loop applies it in steps of at most 1: speed 6 with deltaTime 0.25 gives steps of 1 and
		// then 0.5.
		float rest = rainbowSpeed * Time.deltaTime;
		do
		{
			float speed = Mathf.Min(1,rest);
			switch(rainbowStage)
			{
			case 0:
				newColor.b += speed;
				if(newColor.b >= 1)
				{
					rainbowStage++;
				}
				break;
			case 1:
				newColor.r -= speed;
				if(newColor.r <= 0)
				{
					rainbowStage++;
				}
				break;
			case 2:
				newColor.g += speed;
				if(newColor.g >= 1)
				{
					rainbowStage++;
				}
				break;
			case 3:
				newColor.b -= speed;
				if(newColor.b <= 0)
				{
					rainbowStage++;
				}
				break;
			case 4:
				newColor.r += speed;
				if(newColor.r >= 1)
				{
					rainbowStage++;
				}
				break;
			case 5:
				newColor.g -= speed;
				if(newColor.g <= 0)
				{
					rainbowStage = 0;
				}
				break;
			}
			rest -= speed;
		}while(rest > 0);
		
		sceneColor = newColor;
	}
}
