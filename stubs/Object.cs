// Stand-in for Unity's UnityEngine (Unity 4): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>An active copy in the scene, named "NAME(Clone)"; its references to its own parts point at the copy's.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			var parts = new Dictionary<Object, Object> { [source] = copy };
			copy.components.Clear();
			foreach (var part in source.components)
			{
				// A shallow copy, so fields holding arrays, lists or other non-Object references
				// stay shared with the original, unlike Unity, which gives the clone its own
				// serialized copies.
				var clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				parts[part] = clone;
				copy.components.Add(clone);
			}
			foreach (var part in copy.components)
				for (var type = part.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(part) is Object value && parts.TryGetValue(value, out var own))
							field.SetValue(part, own);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return parts[original];
		}

		/// <summary>The first component of that type on an active object of the scene.</summary>
		public static Object FindObjectOfType(System.Type type) => Host.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float t) => Host.destroys.Add((obj, Time.time + t));
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public bool activeSelf => active;
		public void SetActive(bool value) => active = value;
		/// <summary>
		/// Awake and Start wait for the next Host.Frame, unlike Unity, which calls Awake at once
		/// when a component is added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { var part = new T { gameObject = this }; components.Add(part); return part; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Nothing happens when no script has a matching method, unlike Unity, whose default
		/// SendMessage logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value);

		/// <summary>Active objects of the scene only.</summary>
		public static GameObject Find(string name) => Host.Active().FirstOrDefault(o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Invocation { behaviour = this, method = methodName, time = Time.time + time, rate = repeatRate });
		public bool IsInvoking(string methodName) => Host.invokes.Any(i => i.behaviour == this && i.method == methodName);
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field with no parent, so moving it moves this object alone, unlike Unity's
		/// Transform, whose children follow.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		/// <summary>Moves in the transform's own axes.</summary>
		public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}
}
