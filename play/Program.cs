// The start program: does the engine's part. It builds the scene in code, runs the first frames, then reads
// commands from a file named on the command line or from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Play
{
	public const int FIRST_FRAMES = 1;

	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (!run(line)) { break; }
		}
		return 0;
	} // Main()

	// A new start of the game: a fresh engine, the scene, and its first frames.
	public static void start()
	{
		Runtime.reset();
		Runtime.begin_load();
		Scene.build();
		Runtime.end_load();
		frames(FIRST_FRAMES);
	} // start()

	// Runs one command; false once the application has quit.
	public static bool run(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) { return true; }
		try
		{
			switch (words[0])
			{
			case "wait": frames((int)Math.Round(number(words[1]) * 60f)); break;
			case "tap":
				Vector2 point = new Vector2(number(words[1]), number(words[2]));
				Input.touch(point, TouchPhase.Began);
				frames(1);
				Input.touch(point, TouchPhase.Ended);
				frames(1);
				break;
			case "click": click(string.Join(" ", words, 1, words.Length - 1)); break;
			case "key":
				Input.press_key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				frames(1);
				break;
			case "accel":
				Input.acceleration = new Vector3(number(words[1]), number(words[2]), number(words[3]));
				frames(1);
				break;
			case "enter": enter(words[1], words[2]); break;
			case "objects": objects(words.Length > 1 ? words[1] : null); break;
			case "show": show(); break;
			case "pause": Runtime.pause(true); frames(1); break;
			case "resume": Runtime.pause(false); frames(1); break;
			case "quit": Runtime.quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("bad command: " + line.Trim());
		}
		return !Runtime.quit_requested;
	} // run()

	private static float number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	private static void frames(int count)
	{
		for (int i = 0; i < count && !Runtime.quit_requested; i++)
		{
			Runtime.frame();
			Input.end_frame();
			if (Runtime.quit_requested) { Runtime.quit(); }
		}
	} // frames()

	// An object by `#id` (as `objects` prints it), by path from a root, or by name.
	public static GameObject find(string name)
	{
		if (name.StartsWith("#"))
		{
			int id = int.Parse(name.Substring(1));
			return Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.GetInstanceID() == id);
		}
		return GameObject.Find(name);
	} // find()

	public static string path(Transform t) { return t.parent == null ? t.name : path(t.parent) + "/" + t.name; }

	private static void click(string name)
	{
		GameObject target = find(name);
		if (target == null) { Console.WriteLine("no active object: " + name); return; }
		UICamera.deliver_click(target);
		frames(1);
	} // click()

	// The contact the physics engine would report: OBJECT enters TRIGGER; both sides hear of it.
	private static void enter(string object_name, string trigger_name)
	{
		GameObject item = find(object_name);
		GameObject trigger = find(trigger_name);
		if (item == null || trigger == null) { Console.WriteLine("no active object: " + (item == null ? object_name : trigger_name)); return; }
		Collider item_collider = item.GetComponent<Collider>();
		Collider trigger_collider = trigger.GetComponent<Collider>();
		if (trigger_collider == null || trigger_collider.isTrigger)
		{
			trigger.SendMessage("OnTriggerEnter", item_collider, SendMessageOptions.DontRequireReceiver);
			item.SendMessage("OnTriggerEnter", trigger_collider, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			trigger.SendMessage("OnCollisionEnter", new Collision { collider = item_collider }, SendMessageOptions.DontRequireReceiver);
			item.SendMessage("OnCollisionEnter", new Collision { collider = trigger_collider }, SendMessageOptions.DontRequireReceiver);
		}
		frames(1);
	} // enter()

	private static void objects(string tag)
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
		{
			if (tag == null || go.tag == tag) { Console.WriteLine("#" + go.GetInstanceID() + " " + path(go.transform)); }
		}
	} // objects()

	// What the screen shows: each active label's text and each active sprite's name (a filled bar's with its fill), in scene order.
	private static void show()
	{
		foreach (UIWidget widget in Object.FindObjectsOfType<UIWidget>())
		{
			if (!widget.enabled) { continue; }
			if (widget is UILabel label) { Console.WriteLine(path(label.transform) + ": " + label.text); }
			else if (widget is UIFilledSprite bar) { Console.WriteLine(path(bar.transform) + ": [" + bar.spriteName + "] fill " + bar.fillAmount.ToString("0.###", CultureInfo.InvariantCulture)); }
			else if (widget is UISprite sprite) { Console.WriteLine(path(sprite.transform) + ": [" + sprite.spriteName + "]"); }
		}
	} // show()
} // Play
