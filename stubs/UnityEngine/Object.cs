// Stand-in for the Unity engine (not rebuilt): objects, game objects, components and transforms,
// the scene graph that the scripts look up by name, path and tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Prints the short type name, as "Cube (GameObject)"; Unity also prints the namespace, as
		/// "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static Object Instantiate(Object original) => Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			if (go == null) { Object copy = (Object)original.MemberwiseClone(); copy.name = original.name + "(Clone)"; return copy; }
			var map = new Dictionary<Object, Object>();
			GameObject clone = GameObject.CloneTree(go, null, map);
			clone.name = go.name + "(Clone)";
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) RemapFields(c, map);
			Engine.Adopt(clone);
			return original is GameObject ? clone : map[original];
		}

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			// Only fields whose declared type is an Object type are remapped. References held in
			// arrays or lists still point into the original tree, whereas Unity remaps serialized
			// arrays and lists as well.
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && map.TryGetValue(v, out Object n))
						f.SetValue(c, n);
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (obj is null) return;
			Engine.ScheduleDestroy(obj, t);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// The root of the hierarchy is marked, so a child passed in keeps its whole tree.
			// Unity only honours root objects, or components on them, and logs a warning for a
			// child.
			if (go != null) go.transform.root.gameObject.keep = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal bool activeSelfFlag = true;
		internal bool asset;
		/// <summary>Set by the host on art placeholders: children and engine or NGUI components asked for are made blank.</summary>
		public bool blankOnDemand;
		/// <summary>
		/// Any string is accepted here and by FindWithTag in this stub; Unity throws for a tag that
		/// is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.AddRoot(this);
		}
		internal GameObject(string name, bool noRoot)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		internal static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag, blankOnDemand = src.blankOnDemand };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.CopyLocal(src.transform);
			if (parent != null) go.transform.AttachTo(parent);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				// Every field is copied, including private and non-serialized ones. Unity's
				// Instantiate copies only serialized fields and leaves the rest at their initial
				// values.
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = go;
				copy.ResetState();
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToList())
				if (!child.gameObject.destroyed) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => !destroyed && !asset && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			Engine.ActiveChanged(this, before);
		}

		public Component AddComponent(Type type)
		{
			// Unlike Unity, this adds none of the components named by RequireComponent and makes
			// no DisallowMultipleComponent check.
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) => AddComponent(Engine.TypeByName(className));

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			// On a placeholder, a missing engine component is added and returned; Unity's
			// GetComponent returns null when the component is missing.
			if (blankOnDemand && Engine.IsArt(type) && !type.IsAbstract) return AddComponent(type);
			return null;
		}
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) { Type t = Engine.TypeByName(type); return t == null ? null : GetComponent(t); }
		public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		internal T GetComponentInChildren<T>() where T : Component => (T)GetComponentsInChildren(typeof(T)).FirstOrDefault(c => c.gameObject.activeInHierarchy);
		/// <summary>
		/// Components on inactive children are collected too. Unity's one-argument overload skips
		/// objects that are not active in the hierarchy.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			var list = new List<Component>();
			void Walk(GameObject g) { list.AddRange(g.GetComponents(type)); foreach (Transform ch in g.transform.children) Walk(ch.gameObject); }
			Walk(this);
			return list.ToArray();
		}

		public Collider collider => GetComponent<Collider>();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Deliver(this, methodName, value, value != null) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name) => Engine.Find(name);
		public static GameObject FindWithTag(string tag) => Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.AllObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject?.transform;
		public override string name { get => gameObject?.name; set { if (gameObject != null) gameObject.name = value; } }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal virtual void ResetState() { }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Component[] GetComponents(Type type) => gameObject.GetComponents(type);
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
		internal T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public Collider collider => gameObject.collider;
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy && mb.awoken)
					Messages.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Transform : Component, System.Collections.IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyLocal(Transform t) { localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; }
		internal void AttachTo(Transform p) { _parent = p; p.children.Add(this); }

		public Transform parent
		{
			get => _parent;
			set
			{
				if (_parent == value) return;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				bool before = gameObject.activeInHierarchy;
				if (_parent != null) _parent.children.Remove(this); else Engine.RemoveRoot(gameObject);
				_parent = value;
				if (value != null) value.children.Add(this); else Engine.AddRoot(gameObject);
				position = pos; rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				Engine.ActiveChanged(gameObject, before);
			}
		}
		static float Div(float a, float b) => Math.Abs(b) < 1e-8f ? a : a / b;
		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public System.Collections.IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
			set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}
		public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		/// <summary>Find a child by name or by a path such as "a/b".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = t.children.FirstOrDefault(c => !c.gameObject.destroyed && c.gameObject.name == part);
				if (next == null)
				{
					// On a placeholder, a missing child is created and adopted on the spot;
					// Unity's Transform.Find returns null for a name it does not find.
					if (!gameObject.blankOnDemand) return null;
					next = new GameObject(part, true) { blankOnDemand = true }.transform;
					next.AttachTo(t);
					Engine.Adopt(next.gameObject);
				}
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) => Find(path);
	}
}
