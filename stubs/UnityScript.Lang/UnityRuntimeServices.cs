// Small working replacement for the UnityScript runtime (UnityScript.Lang.dll), which is not here:
// what a compiled "for (var x : T in collection)" loop calls.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>
		/// The enumerator of a for-in loop: nothing to visit for null; over an array of a value type,
		/// one that Update can write the changed element back through; else the collection's own
		/// enumerator (or the object itself when it already is one).
		/// </summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return Array.Empty<object>().GetEnumerator();
			if (obj is Array a && a.Rank == 1 && a.GetType().GetElementType().IsValueType) return new ListUpdateableEnumerator(a);
			if (obj is IEnumerable e) return e.GetEnumerator();
			if (obj is IEnumerator it) return it;
			throw new ArgumentException("Cannot iterate over an object of type " + obj.GetType() + ".");
		}

		/// <summary>
		/// Called after each pass of the loop with the loop variable: a changed value-type element is
		/// stored back into its array; for other enumerators there is nothing to do.
		/// </summary>
		public static void Update(IEnumerator e, object newValue)
		{
			if (e is ListUpdateableEnumerator u) u.Update(newValue);
		}

		sealed class ListUpdateableEnumerator : IEnumerator
		{
			readonly Array array;
			readonly Type elementType;
			int index = -1;

			public ListUpdateableEnumerator(Array array)
			{
				this.array = array;
				elementType = array.GetType().GetElementType();
			}

			public object Current => array.GetValue(index);
			public bool MoveNext() => ++index < array.Length;
			public void Reset() => index = -1;

			/// <summary>Only a value of the element's own type goes back (a loop variable of another type does not).</summary>
			public void Update(object newValue)
			{
				if (elementType.IsInstanceOfType(newValue)) array.SetValue(newValue, index);
			}
		}
	}
}
