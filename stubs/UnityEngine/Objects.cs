// Stands in for the Unity engine (version 4 API): objects, their components and transforms, and
// the copying and removing of objects.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components. References inside the copy that
		/// point at parts of the original point at their copies; the copy joins the next frame.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, copies);
			copy.name = source.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in copies)
			{
				if(pair.Value is Transform)
				{
					// Children keep their offsets, turned with the copy.
					((Transform)pair.Value).position = position + rotation * (((Transform)pair.Key).position - source.transform.position);
				}
				else if(pair.Value is Component)
				{
					Remap((Component)pair.Value, copies);
				}
				else
				{
					Engine.Add((GameObject)pair.Value);
				}
			}
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach(Component part in source.components)
			{
				if(!(part is Transform))
				{
					Component clone = (Component)part.MemberwiseClone();
					copy.components.Add(clone);
					copies[part] = clone;
				}
			}
			foreach(Transform child in source.transform.children)
			{
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}

		static void Remap(Component part, Dictionary<Object, Object> copies)
		{
			for(System.Type type = part.GetType(); type != null; type = type.BaseType)
			{
				foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(part);
					Object copied;
					if(value is Object && copies.TryGetValue((Object)value, out copied))
					{
						field.SetValue(part, copied);
					}
					else if(value is Object[])
					{
						Object[] list = (Object[])((Object[])value).Clone();
						for(int i = 0; i < list.Length; i++)
						{
							if(list[i] != null && copies.TryGetValue(list[i], out copied))
							{
								list[i] = copied;
							}
						}
						field.SetValue(part, list);
					}
				}
			}
		}

		/// <summary>
		/// Removes a GameObject and its children at the end of the frame.
		/// </summary>
		public static void Destroy(Object target)
		{
			Engine.dying.Add((GameObject)target);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component part in components)
			{
				if(part is T)
				{
					return (T)part;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// The object itself first, then its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for(int i = 0; found == null && i < transform.children.Count; i++)
			{
				found = transform.children[i].GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public enum Space { World, Self }

	/// <summary>
	/// Positions are kept in world space; a child does not follow when its parent moves.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null)
				{
					value.children.Add(this);
				}
			}
		}

		/// <summary>
		/// Each angle is read back in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation { get { return Quaternion.Euler(angles.x, angles.y, angles.z); } }

		internal static float Wrap(float degrees)
		{
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		// The angles add up, which is the turn itself for the turns about z that the scripts make.
		public void Rotate(Vector3 eulers) { eulerAngles = angles + eulers; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
