// Drives the engine stand-in as a player would: the pointer, the steps of game time, and what is on screen.
using System;
using System.Linq;
using UnityEngine;

public static class Play
{
	public const float StepLength = 1f / 30;

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / StepLength) && !Host.quit; i++)
		{
			Host.Step(StepLength);
		}
	}

	public static void Tap (float x, float y)
	{
		Drag(x, y);
	}

	/// <summary>Presses at the first point, moves to each next one (a few steps at each) and releases at the last.</summary>
	public static void Drag (params float[] points)
	{
		for (int i = 0; i < points.Length; i += 2)
		{
			Host.SetPointer(points[i], points[i + 1], true);
			Wait(i == 0 ? StepLength : 3 * StepLength);
		}
		Host.SetPointer(points[points.Length - 2], points[points.Length - 1], false);
		Wait(StepLength);
	}

	/// <summary>Where an object is on screen, under the camera its scripts use: the one under its root, else the main one.</summary>
	public static Vector3 ScreenOf (GameObject g)
	{
		Camera camera = g.transform.root.GetComponentInChildren<Camera>() ?? Camera.main;
		return camera.WorldToScreenPoint(g.transform.position);
	}

	public static void Show ()
	{
		Console.WriteLine("Level: " + Host.level);
		foreach (GameObject g in Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<BoxCollider>()))
		{
			Vector3 p = ScreenOf(g);
			TextMesh text = g.GetComponentInChildren<TextMesh>();
			Console.WriteLine("  {0} at {1:F0} {2:F0}{3}", g.name, p.x, p.y, text ? " \"" + text.text + "\"" : "");
		}
		foreach (var button in Host.buttons)
		{
			Rect r = button.Key;
			Console.WriteLine("  button \"{0}\" at {1:F0} {2:F0}", button.Value, r.x + r.width / 2, Screen.height - r.y - r.height / 2);
		}
		foreach (GameObject g in Host.Objects.Where(o => o.activeInHierarchy))
		{
			TextMesh text = g.GetComponent<TextMesh>();
			GUIText guiText = g.GetComponent<GUIText>();
			if (text || guiText)
			{
				Console.WriteLine("  {0}: {1}", g.name, text ? text.text : guiText.text);
			}
		}
	}
}
