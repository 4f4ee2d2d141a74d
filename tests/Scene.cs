using System;
using UnityEngine;
using Xunit;

// The engine and the event system are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: builds objects as a saved scene holds them and clears the scene after each test.
/// </summary>
public abstract class Scene : IDisposable
{
	/// <summary>Adds T to an inactive object, sets its fields, then activates the object.</summary>
	protected static T Make<T>(Action<T> setup = null, string name = "Test") where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T comp = go.AddComponent<T>();
		if (setup != null)
			setup(comp);
		go.SetActive(true);
		return comp;
	}

	protected static SS.EventArray Events(string eventID, bool paramBool = true, string paramString = null)
	{
		return new SS.EventArray { events = new[] { new SS.EventArray.EventEntry { eventID = eventID, paramBool = paramBool, paramString = paramString } } };
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(deltaTime);
	}

	public virtual void Dispose()
	{
		Host.Clear();
	}
}
