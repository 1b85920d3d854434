// Stands in for the Unity engine (version 4 API): the components that the scripts use. Nothing is
// simulated, drawn or heard; each keeps the values the scripts give it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps its velocity and gravity scale; the player delivers every contact.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;

		// A mass of 1 over one frame.
		public void AddForce(Vector2 force)
		{
			velocity += force * Time.deltaTime;
		}
	}

	public class Collider2D : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class Animator : Component
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name)
		{
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The live camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach(GameObject live in Engine.live)
				{
					if(live.tag == "MainCamera" && live.GetComponent<Camera>() != null)
					{
						return live.GetComponent<Camera>();
					}
				}
				return null;
			}
		}
	}
}
