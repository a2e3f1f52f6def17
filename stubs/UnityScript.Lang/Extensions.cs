// Small working replacement for the UnityScript runtime (UnityScript.Lang.dll), which is not here:
// the members UnityScript adds to built-in types (array.length).
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		/// <summary>array.length: the number of elements.</summary>
		public static int get_length(Array a) => a.Length;
	}
}
