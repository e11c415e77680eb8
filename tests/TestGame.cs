using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh as the start program does: a new scene and interpreter, preferences in a
/// new file, then the first frame.
/// </summary>
public static class TestGame
{
	public static void start()
	{
		start(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
	}

	public static void start(string prefsPath)
	{
		PlayerLoop.Reset();
		PlayerPrefs.path = prefsPath;
		typeof(LuaManager).GetField("_gameLua", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Scene.build();
		PlayerLoop.RunFrame();
	}

	public static EvilGuiComponent find(string name)
	{
		return EvilGui.Self.components.Find(c => c != null && c.name == name);
	}

	public static void tap(string name)
	{
		EvilGuiComponent c = find(name);
		Scene.drag(c.rx + c.rw / 2f, c.ry + c.rh / 2f, c.rx + c.rw / 2f, c.ry + c.rh / 2f, 0);
	}

	/// <summary>
	/// What the action prints.
	/// </summary>
	public static string output(Action action)
	{
		TextWriter original = System.Console.Out;
		StringWriter captured = new StringWriter();
		System.Console.SetOut(captured);
		try
		{
			action();
		}
		finally
		{
			System.Console.SetOut(original);
		}
		return captured.ToString();
	}

	/// <summary>
	/// From the main menu, once it has slid in, through a button's fade into its screen.
	/// </summary>
	public static void enterFromMenu(int button)
	{
		PlayerLoop.RunFrames(60);
		tap("MainMenu.Button_" + button);
		PlayerLoop.RunFrames(40);
	}
}
