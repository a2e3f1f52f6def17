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
			["menuEditButtonPrefab"] = "SelectMenu",	// the pause menu's edit entry sends MenuEditOn to itself
			["helpItemMessagePrefab"] = "HelpMessage",	// the item tip is the plain help board: its yes button goes on to the next tip
		};

		/// <summary>Prefab content that is data, not art: the numbers set on a prefab's buttons in the editor.</summary>
		static readonly Dictionary<string, Action<GameObject>> content = new Dictionary<string, Action<GameObject>>
		{
			// the world buttons of the stage select, each its world's WorldButton
			["world1ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 1,
			["world2ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 2,
			["world3ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 3,
			["world4ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 4,
			["world5ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 5,
			["world6ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 6,
			// the stage pages: world 1 has 10 stages, world 2 15, the others 25; each stage a StageSelectBomb "Stage<n>"
			["page0ObjectPrefab"] = go => Stages(go, 10),
			["page1ObjectPrefab"] = go => Stages(go, 15),
			["page2ObjectPrefab"] = go => Stages(go, 25),
		};
		static void Stages(GameObject page, int count)
		{
			for (int n = 1; n <= count; n++) page.transform.Find("Stage" + n).gameObject.AddComponent<StageSelectBomb>().selectStageNo = n;
		}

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
				made[(field, type)] = type == typeof(GameObject) ? go : null;
				Type carried = Engine.TypeByName(cls);
				if (carried != null && carried.Assembly != typeof(Object).Assembly && !carried.IsAbstract) Fill(go.AddComponent(carried));
				if (content.TryGetValue(field, out Action<GameObject> fill)) fill(go);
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
