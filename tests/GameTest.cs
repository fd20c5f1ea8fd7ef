using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new user's game through the example's scenes and drives it as the example
/// does: button clicks, taps, keys and waits are the example's commands.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		AndroidInAppPurchaseManager.paid.Clear();
		AndroidInAppPurchaseManager.owned.Clear();
		Launch();
	}

	/// <summary>Launches the app again; a few frames let the store answer.</summary>
	protected static void Launch()
	{
		Run("launch", "wait 0.1");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>The game's product whose SKU ends so, from the list that the menu hands to the store.</summary>
	protected static string Sku(string end)
	{
		return AndroidInAppPurchaseManager.instance.inventory.products.Single(p => p.SKU.EndsWith("." + end)).SKU;
	}

	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static GameManagerController Manager { get { return GameManagerController.instance; } }
	protected static PlayerController Player { get { return Object.FindObjectsOfType<PlayerController>()[0]; } }
	protected static Vector3 Position { get { return Player.transform.position; } }

	/// <summary>What was written since the last call.</summary>
	protected string Log()
	{
		string log = output.ToString();
		output.GetStringBuilder().Clear();
		return log;
	}

	/// <summary>Runs frames until the condition holds; with jump, taps to clear each track's barrier at x = 0.</summary>
	protected static void Until(Func<bool> condition, bool jump = false)
	{
		for (int frame = 0; !condition(); frame++)
		{
			Assert.True(frame < 3000, "never reached");
			Vector3 p = Position;
			bool tap = jump && Player.bLanded && (p.y > -1 ? p.x >= -1.3f && p.x < -1 : p.x <= 1.3f && p.x > 1);
			Run(tap ? "tap" : "wait 0");
		}
	}

	/// <summary>Takes the square past the right edge and then to the left edge, as running both tracks does.</summary>
	protected static void RunBothTracks()
	{
		string level = Scene;
		Player.transform.position = new Vector3(9.1f, 0.5f, 0);
		Run("wait 0");
		Player.transform.position = new Vector3(-7.9f, -3.5f, 0);
		Until(() => Scene != level || Manager.isWinAll);
	}

	/// <summary>Lets the square run into the first barrier until the game is lost, then one frame for the bar.</summary>
	protected static void Lose()
	{
		Until(() => Manager.isLose);
		Run("wait 0");
	}

	/// <summary>Saves a setting the way a launch would find it, then launches again.</summary>
	protected static void Relaunch(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		Launch();
	}
}
