// The example: plays the engine's part. It launches the game on its menu, then reads commands
// from standard input, one a line; each runs at least one frame of 1/60 s, then the screen is
// printed. End of input, or the game quitting, ends it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float FrameTime = 1 / 60f;

	public static void Main()
	{
		Run("launch");
		Console.WriteLine(Screen());
		string line;
		while (!EngineHost.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			Console.WriteLine(Screen());
		}
	}

	/// <summary>
	/// Class.Method [number] clicks a button or plays an animation event: it calls that method on
	/// the component of that class. tap touches the game, escape is the back key, pause and resume send the app to the
	/// background and back, launch closes the app and opens it again, wait S runs S seconds of frames.
	/// </summary>
	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch (words[0])
		{
			case "tap": EngineHost.Tap(); break;
			case "escape": EngineHost.Press(KeyCode.Escape); break;
			case "pause": EngineHost.ApplicationPause(true); break;
			case "resume": EngineHost.ApplicationPause(false); break;
			case "launch": Scenes.Launch(); break;
			case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime)); break;
			default:
				string[] names = words[0].Split('.');
				// A button may call into an inactive object, as the pause button does; an active one comes first.
				MonoBehaviour target = Resources.FindObjectsOfTypeAll<MonoBehaviour>().Where(b => b.GetType().Name == names[0])
					.OrderBy(b => !b.gameObject.activeInHierarchy).FirstOrDefault();
				if (target == null) throw new ArgumentException("no " + names[0] + " in the scene");
				MethodInfo method = target.GetType().GetMethod(names[^1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?? throw new ArgumentException("no button " + words[0]);
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, words.Skip(1).Select(w => (object)int.Parse(w)).ToArray(), null);
				break;
		}
		// A scene loaded by the last frame runs its Start in one more frame, before it is first drawn.
		bool loaded = false;
		for (int i = 0; (i < frames || loaded) && !EngineHost.quit; i++) loaded = EngineHost.Frame(FrameTime);
	}

	/// <summary>What the screen shows: the scene, active Texts and Images, bars down, timeScale, and on a level the player.</summary>
	public static string Screen()
	{
		var parts = new List<string> { Application.loadedLevelName };
		parts.AddRange(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => "\"" + t.text + "\""));
		parts.AddRange(UnityEngine.Object.FindObjectsOfType<Image>().Select(i => "[" + (i.sprite ? i.sprite.name : "") + "]"));
		parts.AddRange(UnityEngine.Object.FindObjectsOfType<Animator>().Where(a => a.GetBool("Down")).Select(a => a.name + " down"));
		parts.Add("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		PlayerController player = UnityEngine.Object.FindObjectsOfType<PlayerController>().FirstOrDefault();
		if (player != null) parts.Add("player " + player.GetComponent<SpriteRenderer>().sprite.name + " " + player.transform.position + " lives " + GameManagerController.instance.life);
		return string.Join(" | ", parts);
	}
}
