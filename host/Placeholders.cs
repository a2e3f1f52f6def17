// Blank placeholders for the art and prefabs that a scene would hand its components: the project's
// art is not here, so each null serialized reference gets a blank object named after its field.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Hosting;
using Object = UnityEngine.Object;

namespace BakuRobo.Host
{
	public static class Placeholders
	{
		/// <summary>Prefab fields whose name is not the name of the component the prefab carries.</summary>
		static readonly Dictionary<string, string> carries = new Dictionary<string, string>
		{
			["noticeBoardObjectPrefab"] = "NoticeContainer",
			["robo1Prefab"] = "Robo",
			["bomb1Prefab"] = "Bomb",
			["roboSheepMofuInsidePrefab"] = "RoboSheepMofu",
			["roboSheepMofuOutsidePrefab"] = "RoboSheepMofu",
		};

		/// <summary>Prefab fields whose prefab carries a tag that the scripts search for or test on contact.</summary>
		static readonly Dictionary<string, string> tags = new Dictionary<string, string>
		{
			["robo1Prefab"] = "Robo",
			["bomb1Prefab"] = "Bomb",
			["dummyObjectPrefab"] = "Dummy",
			["roboSheepPrefab"] = "Robo",
			["roboSheepMofuInsidePrefab"] = "Block",
			["roboSheepMofuOutsidePrefab"] = "Block",
			["bomb4Prefab"] = "Bomb4",
			["sorpBubblePrefab"] = "Bubble",
			["blowSorpBubblePrefab"] = "Block",
			["generalBombPrefab"] = "Bomb",
		};

		static readonly Dictionary<(string, Type), Object> made = new Dictionary<(string, Type), Object>();

		public static void Reset() => made.Clear();

		/// <summary>Gives every null serialized reference of the component a placeholder.</summary>
		public static void Fill(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic || f.IsNotSerialized || f.IsInitOnly) continue;
					if (typeof(Object).IsAssignableFrom(f.FieldType) && (Object)f.GetValue(c) == null)
						f.SetValue(c, Make(f.Name, f.FieldType));
				}
		}

		static Object Make(string field, Type type)
		{
			if (made.TryGetValue((field, type), out Object o)) return o;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				// a prefab is named as its class would be: shopContainerPrefab is ShopContainer, its clone "ShopContainer(Clone)"
				string name = field.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) ? field.Substring(0, field.Length - 6) : field;
				if (!carries.TryGetValue(field, out string cls)) cls = char.ToUpperInvariant(name[0]) + name.Substring(1);
				GameObject go = Engine.Asset(cls);
				if (tags.TryGetValue(field, out string tag)) go.tag = tag;
				made[(field, type)] = type == typeof(GameObject) ? go : null;
				Type carried = Engine.TypeByName(cls);
				if (carried != null && carried.Assembly != typeof(Object).Assembly && !carried.IsAbstract) Fill(go.AddComponent(carried));
				if (typeof(Component).IsAssignableFrom(type))
				{
					Component comp = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
					if (comp.GetType().Assembly != typeof(Object).Assembly) Fill(comp);
					made[(field, type)] = comp;
					return comp;
				}
				return go;
			}
			Object asset = type.GetConstructor(Type.EmptyTypes) != null ? (Object)Activator.CreateInstance(type) : (Object)RuntimeHelpers.GetUninitializedObject(type);
			asset.name = field;
			return made[(field, type)] = asset;
		}
	}
}
