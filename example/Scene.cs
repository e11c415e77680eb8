// Stands in for Unity's scene and player: creates the scene's objects, and turns typed commands into
// input and frames.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The objects that the game finds through FindObjectOfType or Self, in the order their Start runs.
	/// </summary>
	public static void build()
	{
		create<GameOptions>("GameOptions");
		EvilGui gui = create<EvilGui>("EvilGui");
		Camera camera = create<Camera>("EvilGuiCamera");
		camera.orthographic = true;
		camera.orthographicSize = 100f;
		gui.guiCamera = camera;
		create<EvilCameraManager>("EvilCameraManager");
		create<GesturesTracker>("GesturesTracker");
		create<LineDebugger>("LineDebugger");
		create<EvilSensorManager>("EvilSensorManager");
		create<EvilAudioManager>("EvilAudioManager");
		create<Sequencer>("Sequencer");
		create<GamePlayManager>("GamePlayManager");
		create<EvilGameManager>("EvilGameManager");
		create<TexturePreloader>("TexturePreloader");
	}

	private static T create<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Runs one command; false when it is not known.
	/// </summary>
	public static bool run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
		case "frames":
			for (int i = int.Parse(words[1]); i > 0 && !Application.quitRequested; i--)
				PlayerLoop.RunFrame();
			return true;
		case "tap":
			drag(number(words[1]), number(words[2]), number(words[1]), number(words[2]), 0);
			return true;
		case "drag":
			drag(number(words[1]), number(words[2]), number(words[3]), number(words[4]), int.Parse(words[5]));
			return true;
		case "key":
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			PlayerLoop.RunFrame();
			return true;
		case "accel":
			Input.acceleration = new Vector3(number(words[1]), number(words[2]), number(words[3]));
			return true;
		case "console":
			Console.execute(line.Trim().Substring("console".Length));
			return true;
		case "screen":
			System.Console.Write(screen());
			return true;
		}
		return false;
	}

	/// <summary>
	/// Pressed at the first point for a frame, moved over the frames, released at the last point;
	/// points in pixels from the top-left corner.
	/// </summary>
	public static void drag(float x1, float y1, float x2, float y2, int frames)
	{
		pointer(x1, y1);
		Input.SetMouseButton(true);
		PlayerLoop.RunFrame();
		for (int i = 1; i <= frames; i++)
		{
			pointer(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames);
			PlayerLoop.RunFrame();
		}
		Input.SetMouseButton(false);
		PlayerLoop.RunFrame();
	}

	private static void pointer(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
	}

	/// <summary>
	/// Every live GUI component: name, rect in pixels (x y w h from the top-left), alpha, zorder,
	/// whether it is hidden, and a label's text.
	/// </summary>
	public static string screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (EvilGuiComponent c in EvilGui.Self.components)
		{
			if (c == null)
				continue;
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} alpha={5:0.00} z={6}{7}",
				c.name, c.rx, c.ry, c.rw, c.rh, c.getColor().a, c.zorder, c.hidden ? " hidden" : "");
			EvilGuiLabel label = c as EvilGuiLabel;
			if (label != null)
				sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
			sb.Append('\n');
		}
		return sb.ToString();
	}

	private static float number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
