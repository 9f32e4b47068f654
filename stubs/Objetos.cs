// Stand-in for the Unity engine's objects and components (UnityEngine): only what src/ calls; it is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destruido;

		/// <summary>
		/// Only a GameObject can be copied here and its components are shallow member copies, while
		/// Unity can clone any Object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject modelo = (GameObject)original;
			GameObject copia = new GameObject(modelo.name + "(Clone)");
			copia.tag = modelo.tag;
			foreach (Component c in modelo.componentes)
			{
				if (c is Transform)
					continue;
				Component nova = (Component)c.MemberwiseClone();
				nova.gameObject = copia;
				copia.componentes.Add(nova);
			}
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			return copia;
		}

		/// <summary>
		/// The object leaves the scene at once, while Unity destroys it only after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destruido = true;
			GameObject.cena.Remove(obj as GameObject);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destruido;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> cena = new List<GameObject>();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		public List<Component> componentes = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			cena.Add(this);
		}

		public static GameObject Find(string name)
		{
			return cena.Find(o => o.active && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return cena.Find(o => o.active && o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject obj = new GameObject(type.ToString());
			obj.AddComponent(typeof(Renderer));
			return obj;
		}

		public Component GetComponent(Type type)
		{
			return componentes.Find(c => type.IsInstanceOfType(c));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public override string ToString()
		{
			return gameObject.name + " (" + GetType().Name + ")";
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>
		/// Only the angle about Y is kept, while Unity's rotation covers all three axes.
		/// </summary>
		public Quaternion rotation
		{
			get
			{
				double meio = eulerAngles.y * Math.PI / 360;
				return new Quaternion(0, (float)Math.Sin(meio), 0, (float)Math.Cos(meio));
			}
			set
			{
				eulerAngles = new Vector3(0, (float)(Math.Atan2(value.y, value.w) * 360 / Math.PI), 0);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.deltaTime;
		}

		public void AddRelativeForce(Vector3 force)
		{
			double y = transform.eulerAngles.y * Math.PI / 180;
			float seno = (float)Math.Sin(y);
			float cosseno = (float)Math.Cos(y);
			AddForce(new Vector3(force.x * cosseno + force.z * seno, force.y, force.z * cosseno - force.x * seno));
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("AudioSource Play " + clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("AudioSource PlayOneShot " + clip);
		}
	}

	public class TextMesh : Component
	{
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture2D : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}
}
