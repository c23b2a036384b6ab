// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// the few types of the Boo and UnityScript runtimes that scripts converted from UnityScript call.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public class List<T> : System.Collections.Generic.List<T> { }

	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// A generator's state machine: MoveNext runs the next step, Yield hands out a value, YieldDefault ends a step with none.
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected T _current;
		protected int _state;
		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }
		public abstract bool MoveNext();
		public void Reset() { _state = 0; }
		public void Dispose() { }
		protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
		protected bool YieldDefault(int state) { _state = state; _current = default(T); return true; }
	}
}

namespace Boo.Lang.Runtime
{
	/// No script calls it now; the converted scripts still import its namespace.
	public static class RuntimeServices { }
}

namespace UnityScript.Lang
{
	/// UnityScript's dynamic Array.
	public class Array : System.Collections.Generic.List<object>
	{
		public Array(params object[] items) : base(items) { }
	}
}
