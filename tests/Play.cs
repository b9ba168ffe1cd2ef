using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a new data folder, as a user would, and fails a test on any script error.
public abstract class Play : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Engine.errors.Clear();
		Host.Start(data);
	}

	// Runs host commands and returns what they printed.
	protected string Run(params string[] commands)
	{
		int from = output.ToString().Length;
		foreach (string command in commands) Host.Run(command);
		return output.ToString().Substring(from);
	}

	// A new launch on the same data folder.
	protected void Relaunch() { Host.Start(data); }

	protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
	protected static GameControl Control { get { return GameControl.control; } }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static Car_Movement Car { get { return GameObject.FindWithTag("Player").GetComponent<Car_Movement>(); } }
	protected static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }

	protected Car_Movement Drive(int frames, string track = "Button_Track_1")
	{
		Run("tap Button_Start", "tap " + track, "frames " + frames);
		return Car;
	}

	// Crashes the car into the wall and waits out the explosion.
	protected void Crash() { Run("hit Prefab_Car_1(Clone) Wall", "frames 100"); }

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.errors);
	}
}
