// The host's input and output: runs frames and turns typed commands into taps, drags, keys and
// contacts, as the engine would deliver them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	// Loads MainMenu on a data folder and runs its first frame.
	public static void Start(string dataDir)
	{
		Directory.CreateDirectory(dataDir);
		Scenes.Register();
		Engine.Reset(Path.GetFullPath(dataDir));
		// Register has to run before this line, because LoadScene throws for a name missing from
		// Engine.scenes. The load only marks the scene as pending, so the Frame after it builds
		// MainMenu and runs Awake, OnEnable and Start.
		SceneManager.LoadScene("MainMenu");
		Engine.Frame();
	}

	/// <summary>
	/// Everything after the first # is dropped, even inside quotes, and the rest is split into
	/// words: tap "Button Start" # go gives tap and Button Start. A blank or comment-only line does
	/// nothing, and a HostException is printed after error: instead of leaving Run.
	/// </summary>
	public static void Run(string line)
	{
		// A name with spaces is written in double quotes.
		List<string> words = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)")
			.Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
		if (words.Count == 0) return;
		try
		{
			Execute(words[0], words.Skip(1).ToList());
		}
		catch (HostException e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	static void Execute(string command, List<string> args)
	{
		switch (command)
		{
			case "tap":
				// The Button's onClick listeners are called directly, not through pointer events,
				// and then one frame runs.
				Button button = Find(args[0]).GetComponent<Button>();
				if (button == null) throw new HostException(args[0] + " has no Button");
				Input(() => button.onClick.Invoke());
				break;
			case "drag":
				// The drag starts at the screen centre with the typed delta, and begin-drag and
				// drag handlers get the same event in one delivery; drag Panel_Thumb 40 0 sends a
				// delta of (40, 0).
				PointerEventData drag = new PointerEventData { position = new Vector2(Screen.width / 2, Screen.height / 2), delta = new Vector2(Number(args[1]), Number(args[2])) };
				GameObject dragged = Find(args[0]);
				Input(() =>
				{
					foreach (IBeginDragHandler h in dragged.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(drag);
					foreach (IDragHandler h in dragged.GetComponents<IDragHandler>()) h.OnDrag(drag);
				});
				break;
			case "release":
				GameObject released = Find(args[0]);
				// End-drag handlers get a new event, not the one the drag used.
				Input(() => { foreach (IEndDragHandler h in released.GetComponents<IEndDragHandler>()) h.OnEndDrag(new PointerEventData()); });
				break;
			case "hold":
				// The key stays in Engine.keys for the whole run of frames; the count is
				// truncated, so hold Left 2.9 holds for two frames.
				Engine.keys.Add(args[0]);
				Frames((int)Number(args[1]));
				Engine.keys.Remove(args[0]);
				break;
			case "frames":
				Frames((int)Number(args[0]));
				break;
			case "hit":
				// A hit wraps the other object's collider in a Collision, while enter and stay
				// pass the Collider itself.
				Contact(args, "OnCollisionEnter", c => new Collision { collider = c });
				break;
			case "enter":
				Contact(args, "OnTriggerEnter", c => c);
				break;
			case "stay":
				Contact(args, "OnTriggerStay", c => c);
				break;
			case "show":
				Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
				Console.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
				foreach (Graphic g in UnityEngine.Object.FindObjectsOfType<Graphic>())
				{
					if (g is Text text) Console.WriteLine("text " + g.name + ": " + text.text);
					if (g is Image image) Console.WriteLine("image " + g.name + ": " + (image.sprite ? image.sprite.name : "none") + " " + image.color);
				}
				break;
			case "where":
				Transform t = Find(args[0]).transform;
				Console.WriteLine(args[0] + " at " + t.position + " angles " + t.eulerAngles);
				break;
			case "mesh":
				Text shown = Find(args[0]).GetComponent<Text>();
				if (shown == null) throw new HostException(args[0] + " has no Text");
				shown.SetVerticesDirty();
				List<UIVertex> vertices = new List<UIVertex>();
				shown.mesh.GetUIVertexStream(vertices);
				Console.WriteLine("mesh " + args[0] + ": " + vertices.Count + " vertices, colours " + string.Join(" ", vertices.Select(v => v.color)));
				break;
			default:
				throw new HostException("unknown command " + command);
		}
	}

	// The first active object of that name; a path after it names a child, inactive or not.
	static GameObject Find(string name)
	{
		// Only the first slash splits: Panel_Store/Button_Close looks up Panel_Store, then asks
		// its transform for Button_Close.
		string[] path = name.Split(new[] { '/' }, 2);
		GameObject found = GameObject.Find(path[0]);
		if (found && path.Length > 1) found = found.transform.Find(path[1])?.gameObject;
		if (!found) throw new HostException("no object " + name);
		return found;
	}

	static float Number(string word)
	{
		// With the invariant culture, 0.5 means one half on any machine, and exponents such as 1e3
		// are accepted.
		if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) throw new HostException("not a number: " + word);
		return value;
	}

	static void Contact(List<string> args, string message, Func<Collider, object> argument)
	{
		GameObject target = Find(args[0]);
		Collider other = Find(args[1]).GetComponent<Collider>();
		if (other == null) throw new HostException(args[1] + " has no Collider");
		// The first object gets the message through SendMessage, with the argument built from the
		// second object's collider.
		Input(() => target.SendMessage(message, argument(other)));
	}

	// An input is delivered, then one frame runs.
	static void Input(Action deliver)
	{
		// Guard records and prints any exception from the handlers, so the frame still runs after
		// a failing input.
		Engine.Guard(deliver);
		Engine.Frame();
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	class HostException : Exception
	{
		public HostException(string message) : base(message) { }
	}
}
