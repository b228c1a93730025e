using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty world and builds its scene's objects with these.</summary>
public abstract class World
{
	/// <summary>
	/// Player is static and shared, so each test resets it and parallel runs are turned off.
	/// </summary>
	protected World() => Player.Reset();

	/// <summary>An object at (x, y) under parent, with the given components.</summary>
	protected static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, params Type[] parts)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		// Set after parenting, so x and y are relative to the parent.
		g.transform.localPosition = new Vector3(x, y, 0f);
		foreach (Type part in parts) g.AddComponent(part);
		return g;
	}

	protected static GameObject Off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	/// <summary>A button with its ScaleTo pulse on or off.</summary>
	protected static GameObject Pulsing(string name, bool on)
	{
		GameObject button = Obj(name, null, 0f, 0f, typeof(ScaleTo));
		button.GetComponent<ScaleTo>().enabled = on;
		return button;
	}

	/// <summary>A pair of buttons that move off screen when their moveToNew is enabled.</summary>
	protected static GameObject Buttons()
	{
		GameObject buttons = Obj("Buttons");
		for (int i = 0; i < 2; i++)
		{
			moveToNew move = Obj("Button", buttons, 0f, 0f, typeof(moveToNew)).GetComponent<moveToNew>();
			move.enabled = false;
			// The button is sent off screen only once a test enables this moveToNew.
			move.MoveOutOfScreen = true;
		}
		return buttons;
	}
}
