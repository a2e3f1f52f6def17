// The host: plays Unity's part for BAKU-ROBO on the engine stand-in. It registers the scenes,
// loads Title, turns input lines into touches, messages and collisions, and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Hosting;

namespace BakuRobo.Host
{
	public static class GameHost
	{
		/// <summary>
		/// Writable statics of the game assembly with their launch values. It is null until the
		/// first Start fills it, and each later Start writes copies back.
		/// </summary>
		static List<(FieldInfo field, object value)> statics;

		/// <summary>Starts the program as a fresh launch: engine, game statics and placeholders anew, then the first scene (Title, as the game's build starts).</summary>
		public static void Start(string scene = "Title")
		{
			// Statics go back before anything else runs, so the engine, the placeholders and the
			// scenes all start from launch values.
			RestoreStatics();
			Engine.Reset();
			Placeholders.Reset();
			Scenes.Register();
			Engine.sceneLoaded = name => Console.WriteLine("[scene] " + name + " loaded");
			Application.LoadLevel(scene);
			Engine.LoadNow();
			Frames(2);
		}

		/// <summary>The player quits: the game's pause handler runs and the prefs are written.</summary>
		public static void Stop()
		{
			// The pause handler runs before the save, so what it stores is written too.
			Engine.Broadcast("OnApplicationPause", true);
			PlayerPrefs.Save();
		}

		/// <summary>The game's static fields as a fresh launch has them (taken once, before any game code runs).</summary>
		static void RestoreStatics()
		{
			if (statics == null)
			{
				statics = new List<(FieldInfo, object)>();
				foreach (Type t in typeof(StaticVar).Assembly.GetTypes())
				{
					// Open generic types are skipped, since their static fields cannot be read
					// without type arguments.
					if (t.ContainsGenericParameters) continue;
					// Static initializers run before the fields are read, so the snapshot holds
					// initialized values.
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && !f.IsLiteral) statics.Add((f, Copy(f.GetValue(null))));
				}
				// On the first call the fields already hold launch values, so there is nothing to
				// write back.
				return;
			}
			// Each restore copies again, so the game never changes the snapshot itself.
			foreach (var (f, v) in statics) f.SetValue(null, Copy(v));
		}
		/// <summary>
		/// The copy is shallow. Arrays are cloned, and lists and dictionaries are rebuilt through
		/// the constructor that takes a collection; their elements and any other object are shared.
		/// </summary>
		static object Copy(object v) => v is Array a ? a.Clone() : v is System.Collections.IList || v is System.Collections.IDictionary ? Activator.CreateInstance(v.GetType(), v) : v;

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Engine.Frame();
		}

		/// <summary>Runs one input line (see README): send, touch, move, release, collide, type, wait, dump.</summary>
		public static void Line(string line)
		{
			List<string> w = Split(line);
			// Empty lines and lines starting with "#" run no frame.
			if (w.Count == 0 || w[0].StartsWith("#")) return;
			switch (w[0])
			{
				case "send":
					if (w.Count < 3) { Console.WriteLine("[host] usage: send <object path> <message> [argument]"); return; }
					GameObject target = Resolve(w[1]);
					if (target != null) target.SendMessage(w[2], w.Count > 3 ? Value(w[3]) : null, SendMessageOptions.RequireReceiver);
					Frames(1);
					break;
				case "touch":
					// touch, move, collide, wait and dump read their words without checking the
					// count, so fewer words than they need throw.
					GameObject touched = Resolve(w[1]);
					if (touched != null) Input.Touch(touched, Float(w[2]), Float(w[3]));
					Frames(1);
					break;
				case "move": Input.Move(Float(w[1]), Float(w[2])); Frames(1); break;
				case "release": Input.Release(); Frames(1); break;
				case "collide":
					GameObject a = Resolve(w[1]), b = Resolve(w[2]);
					if (a != null && b != null) Collide(a, b, w.Count > 5 ? new Vector3(Float(w[3]), Float(w[4]), Float(w[5])) : Vector3.zero);
					Frames(1);
					break;
				case "type":	// the player types into an NGUI input: the text lands in the input's label, where the scripts read it
					GameObject label = Resolve(w[1] + "/Label");
					if (label != null) label.GetComponent<UILabel>().text = w.Count > 2 ? w[2] : "";
					Frames(1);
					break;
				// Seconds are rounded up to whole frames. With frameTime 0.02, "wait 0.5" runs 25
				// frames and "wait 0.51" runs 26.
				case "wait": Frames(Mathf.CeilToInt(Float(w[1]) / Engine.frameTime)); break;
				case "dump": Dump(w[1]); break;
				default: Console.WriteLine("[host] unknown line: " + line); break;
			}
		}

		/// <summary>The contact as the physics engine reports it where the two meet (the first at the other's position plus the offset): both sides hear of it.</summary>
		public static void Collide(GameObject a, GameObject b, Vector3 offset)
		{
			foreach (GameObject g in new[] { a, b }) if (g.GetComponent(typeof(Collider)) == null) g.AddComponent<Collider>();	// a contact is between two colliders
			// a is moved onto b first, so handlers that read positions see the two together.
			a.transform.position = b.transform.position + offset;
			Contact(a, b);
			Contact(b, a);	// reported at once: the second hears it even when the first put itself away
		}
		static void Contact(GameObject self, GameObject other)
		{
			Collider c = (Collider)self.GetComponent(typeof(Collider)), oc = (Collider)other.GetComponent(typeof(Collider));
			// If either side is a trigger, both hear a trigger contact, and OnTriggerEnter gets
			// the other's collider.
			if ((c != null && c.isTrigger) || (oc != null && oc.isTrigger))
				self.SendMessage("OnTriggerEnter", oc ?? other.AddComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			else
				self.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Prints the text of the labels under the object (NGUI's and OnGUI's), as the screen would show them.</summary>
		public static void Dump(string path)
		{
			GameObject go = Resolve(path);
			if (go == null) return;
			foreach (Component c in go.GetComponentsInChildren(typeof(UILabel)))
				if (c.gameObject.activeInHierarchy) Console.WriteLine("[dump] " + PathOf(c.transform) + ": " + ((UILabel)c).text);
			foreach (var (by, text) in GUI.drawn)	// and what its scripts' OnGUI draws
				if (by == go || PathOf(by.transform).StartsWith(PathOf(go.transform) + "/")) Console.WriteLine("[dump] " + PathOf(by.transform) + ": " + text);
		}

		public static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

		/// <summary>The object at the path; "path#n" is the n-th live object of that path or name (from 0), for clones of one name.</summary>
		public static GameObject Resolve(string path)
		{
			// A "#" in first place, or a suffix that is no number, leaves the whole string to
			// GameObject.Find. "Bomb(Clone)#1" is the second active object whose path ends in
			// "/Bomb(Clone)", in the order AllObjects gives.
			int hash = path.LastIndexOf('#');
			GameObject go = hash > 0 && int.TryParse(path.Substring(hash + 1), out int n)
				? Engine.AllObjects().Where(g => g.activeInHierarchy && ("/" + PathOf(g.transform)).EndsWith("/" + path.Substring(0, hash))).ElementAtOrDefault(n)
				: GameObject.Find(path);
			if (go == null) Console.WriteLine("[host] no object " + path);
			return go;
		}

		static object Value(string s)
		{
			// Integer is tried first: "3" is sent as an int, "3.5" as a float, anything else as
			// the string.
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
			return s;
		}
		/// <summary>
		/// Invariant culture makes "0.5" read the same whatever the machine's locale.
		/// </summary>
		static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		/// <summary>Words split at spaces; "a path with spaces" in double quotes is one word.</summary>
		static List<string> Split(string line)
		{
			var words = new List<string>();
			int i = 0;
			while (i < line.Length)
			{
				if (char.IsWhiteSpace(line[i])) { i++; continue; }
				if (line[i] == '"')
				{
					// An unclosed quote runs to the end of the line. send "UI Root/Panel" OnClick
					// gives three words.
					int end = line.IndexOf('"', i + 1);
					if (end < 0) end = line.Length;
					words.Add(line.Substring(i + 1, end - i - 1));
					i = end + 1;
					continue;
				}
				int j = i;
				while (j < line.Length && !char.IsWhiteSpace(line[j])) j++;
				words.Add(line.Substring(i, j - i));
				i = j;
			}
			return words;
		}
	}
}
