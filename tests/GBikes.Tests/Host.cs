using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// The host's part for each test: a fresh engine, and the objects a scene would hold.
public abstract class Host
{
	/// <summary>
	/// Each test starts from an empty scene and no check-ins; these statics are shared, so tests
	/// run one at a time.
	/// </summary>
	protected Host() { Scene.Reset(); HeyzapLib.checkins.Clear(); }

	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}
	protected static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Make(name, components);
		go.transform.parent = parent.transform;
		return go;
	}
	protected static GlobalVariables Globals()
	{
		return (GlobalVariables)Make("GlobalGameVariables", typeof(GlobalVariables)).GetComponent("GlobalVariables");
	}
}
