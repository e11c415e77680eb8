// Stands in for Unity's player: builds the scene, runs its first frame, then one command a line.
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.build();
		PlayerLoop.RunFrame();
		string line;
		while (!Application.quitRequested && (line = System.Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			System.Console.WriteLine("> " + line.Trim());
			if (!Scene.run(line))
				System.Console.WriteLine("Unknown command: " + line.Trim());
		}
	}
}
