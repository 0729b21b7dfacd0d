using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine afresh, with an empty save folder, and captures the log.</summary>
public abstract class GameTest
{
	static GameTest() { Levels.RegisterAll(); }

	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.systemLanguage = SystemLanguage.English;
		Application.platform = RuntimePlatform.Android;
		UnityEngine.Random.seed = 1;
		Console.SetOut(log);
	}

	protected string Log { get { return log.ToString(); } }

	/// <summary>Loads a level and runs the step in which its parts start.</summary>
	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Play.Wait(2 * Play.StepLength);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static void Tap(string name) { Tap(Find(name)); }

	protected static void Tap(GameObject g) { Drag(g); }

	/// <summary>Presses on the first object, moves over each next one and releases on the last.</summary>
	protected static void Drag(params GameObject[] objects)
	{
		Play.Drag(objects.Select(Play.ScreenOf).SelectMany(p => new[] { p.x, p.y }).ToArray());
	}
}
