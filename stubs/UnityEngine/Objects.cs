// Stand-in for Unity 4's UnityEngine objects and components: no rendering, no physics step and no
// real sound. Only the members that the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// Makes a copy of the original's GameObject, named "…(Clone)", at the position given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.transform.position = position;
			Engine.Print("made " + clone.name);
			return original is Component ? clone.transform : clone;
		}

		public static void Destroy(Object obj) {
			Engine.objects.Remove((GameObject)obj);
			Engine.Print("destroyed " + obj.name);
		}
	}

	public sealed class GameObject : Object {
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();

		// A new GameObject joins the scene, as in Unity.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public Component GetComponent(Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal IEnumerable<Component> Components { get { return components; } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	// There is no parenting, so localPosition is position. The rotation is a turn about the
	// vertical axis only, which is all that LookAt is asked for here.
	public sealed class Transform : Component {
		public Vector3 position;
		private float yaw;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.x != 0 || d.z != 0) {
				yaw = (float)Math.Atan2(d.x, d.z);
			}
		}

		public Vector3 TransformDirection(Vector3 d) {
			float s = (float)Math.Sin(yaw), c = (float)Math.Cos(yaw);
			return new Vector3(d.x * c + d.z * s, d.y, d.z * c - d.x * s);
		}

		public Vector3 InverseTransformDirection(Vector3 d) {
			float s = (float)Math.Sin(yaw), c = (float)Math.Cos(yaw);
			return new Vector3(d.x * c - d.z * s, d.y, d.z * c + d.x * s);
		}
	}

	// Mass 1; nothing but AddForce changes the velocity, and nothing moves the body.
	public sealed class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce(Vector3 force) {
			velocity = velocity + force;
		}
	}

	public sealed class CharacterController : Component {
		public bool isGrounded = true;

		public void Move(Vector3 motion) {
			transform.position = transform.position + motion;
		}
	}

	public sealed class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Engine.Print("sound " + clip.name);
		}

		// The clip plays from a source of its own at the position, which outlives the caller.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Engine.Print("sound " + clip.name);
		}
	}

	public abstract class GUIElement : Behaviour {
		public abstract bool HitTest(Vector3 screenPosition);
	}

	public sealed class GUITexture : GUIElement {
		public Rect pixelInset;

		public override bool HitTest(Vector3 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public sealed class AudioClip : Object {}
	public class Texture : Object {}
	public sealed class Texture2D : Texture {}
	public sealed class Font : Object {}
}
