using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and builds the objects a scene would hold: inactive first,
/// so the fields the scene sets are in place before Awake, then woken.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest() { Host.Reset(); }

	protected static string Level { get { return Application.loadedLevelName; } }
	protected static long? Vibrated { get { return VibrationManager.LastMilliseconds; } }

	protected static GameObject Make(string name, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(false);
		return go;
	}

	protected static T Live<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component, new()
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	protected static T Wake<T>(T component) where T : Component
	{
		component.gameObject.SetActive(true);
		return component;
	}

	/// <summary>Builds a screen, presses one of its buttons and returns the level loaded by the end of the next frame.</summary>
	protected static string Press<T>(Func<T> build, Action<T> button)
	{
		button(build());
		Host.Step(0.05f);
		return Application.loadedLevelName;
	}

	protected static Collider2D Player(string name = "BlockTwoLeg")
	{
		return Live<BoxCollider2D>(name, "Player");
	}

	protected static void Touch(Component trigger, Collider2D other)
	{
		if (trigger.GetComponent<Collider2D>() == null)
			trigger.gameObject.AddComponent<BoxCollider2D>();
		Host.TriggerEnter(trigger.gameObject, other);
	}

	protected static void Run(float seconds) { Host.Run(seconds); }
}
