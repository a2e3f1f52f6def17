// Small working replacement for the Boo runtime (Boo.Lang.dll), which is not here: the base classes
// of the generators that UnityScript compiles a coroutine into (a function that yields).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	/// <summary>A generator: each GetEnumerator starts a new run of its body.</summary>
	[Serializable]
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>
	/// One run of a generator body. The compiled MoveNext switches on _state (0 at first), and leaves it
	/// through Yield(next state, value), which returns true, or YieldDefault(1) then false at the end.
	/// </summary>
	[Serializable]
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected T _current;
		protected int _state;

		public T Current => _current;
		object IEnumerator.Current => _current;

		public abstract bool MoveNext();

		/// <summary>The body cannot be rerun from its start: its locals live in the subclass.</summary>
		public void Reset() => throw new NotSupportedException();

		public void Dispose() { }

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}
}
