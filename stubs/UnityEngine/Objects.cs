// Stand-in of the Unity engine (UnityEngine): objects, components, game objects and transforms.
// Transforms keep their world position and rotation; children follow when their parent moves or turns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		public virtual string name { get => _name ?? string.Empty; set => _name = value; }
		internal bool destroyed;
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public override string ToString() => name;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		// Does the serializer's part: a null public field of a serializable non-Object type gets a new instance.
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType)
					&& !f.FieldType.IsArray && f.FieldType != typeof(string) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.Created(mb);
			return c;
		}
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public sealed class Transform : Component, IEnumerable
	{
		Vector3 pos;
		Quaternion rot = Quaternion.identity;
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => pos;
			set { Vector3 d = value - pos; foreach (Transform t in Tree()) t.pos += d; }
		}
		public Quaternion rotation
		{
			get => rot;
			set
			{
				Quaternion q = value.Normalized() * Quaternion.Inverse(rot);
				foreach (Transform t in Tree())
				{
					if (t != this) t.pos = pos + q * (t.pos - pos);
					t.rot = (q * t.rot).Normalized();
				}
			}
		}
		public Quaternion localRotation
		{
			get => _parent == null ? rot : Quaternion.Inverse(_parent.rot) * rot;
			set => rotation = _parent == null ? value : _parent.rot * value.Normalized();
		}
		public Vector3 eulerAngles { get => rot.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Transform parent
		{
			get => _parent;
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}
		public Transform root => _parent == null ? this : _parent.root;
		public int childCount => children.Count;
		public Vector3 forward => rot * Vector3.forward;
		public Vector3 right => rot * Vector3.right;
		public Vector3 up => rot * Vector3.up;
		public void Rotate(float x, float y, float z) => rotation = rot * Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(Vector3 v, Space space = Space.Self) => position = pos + (space == Space.Self ? rot * v : v);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - pos);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
	}
}
