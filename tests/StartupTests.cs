/*
 * Tests start-up. It fills the language catalog, enters the main menu, keeps volumes in a prefs
 * file across restarts, runs Lua hooks on state changes, runs console commands, and runs startup
 * scripts that fail one by one. Lua globals are read back through EvilGameManager.gameLua.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void StartupFillsCatalogEntersMenuAndKeepsVolumes()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-startup.txt");
		// The prefs file is deleted so the first start sees no saved volumes and writes the 0.8
		// defaults.
		File.Delete(prefs);
		TestGame.start(prefs);

		Assert.Equal("Guidelines", CatalogManager.Self["MENU_GUIDELINES1"]);
		// English overrides the entry that "all" gives every language.
		Assert.Equal("Main menu", CatalogManager.Self["MENU_MAIN"]);
		Assert.Equal("Main menu", ((EvilGuiLabel)TestGame.find("MainMenuIcons.MENU")).text);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("sfx_vol"));
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("mus_vol"));

		PlayerPrefs.SetFloat("sfx_vol", 0.3f);
		PlayerPrefs.SetFloat("mus_vol", 0.5f);
		// A second start with the same prefs file must load the stored 0.3 and 0.5 into the audio
		// manager.
		TestGame.start(prefs);
		Assert.Equal(0.3f, EvilAudioManager.Self.groupVolumes["sfx"]);
		Assert.Equal(0.5f, EvilAudioManager.Self.musicVolume);
	}

	[Fact]
	public void StateHooksRunForTheStateEnteredAndTheStateLeft()
	{
		TestGame.start();
		EvilGameManager.gameLua.DoString(@"
			calls = ''
			function State_MainMenu_OnStateExit(s) calls = calls .. 'exit MainMenu;' end
			function State_About_OnStateEnter(s) calls = calls .. 'enter About;' end
			function State_About_OnStateExit(s) calls = calls .. 'exit About;' end");

		EvilGameManager.Self.gameStates.changeToState("About");

		// Only the hooks for MainMenu's exit and About's entry run. About's exit hook stays silent
		// because About is not left.
		Assert.Equal("exit MainMenu;enter About;", EvilGameManager.gameLua["calls"]);
	}

	[Fact]
	public void ConsoleRunsLuaAndReportsErrors()
	{
		TestGame.start();

		string log = TestGame.output(() => Console.execute("lua GameManager:log('hi')"));
		Assert.Contains("hi", log);

		// An unknown command is logged as an error, not thrown.
		log = TestGame.output(() => Console.execute("nosuch"));
		Assert.Contains("[error] Console: unknown command [nosuch]", log);

		log = TestGame.output(() => Console.execute("lua x = = 1"));
		// Lua syntax errors from the console are reported under the file name Commandline.
		Assert.Contains("Lua error in file Commandline", log);
		Assert.Contains("unexpected symbol near '='", log);
	}

	[Fact]
	public void AStartupScriptWithAnErrorDoesNotStopTheNext()
	{
		TestGame.start();
		string root = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(root, "Lua/Startup"));
		File.WriteAllText(Path.Combine(root, "Lua/Startup/a.txt"), "error('broken script')");
		File.WriteAllText(Path.Combine(root, "Lua/Startup/b.txt"), "after = 'ran'");
		string original = Resources.root;
		// Setting root also clears the loaded assets and the cached file list. Restoring it in
		// finally makes later loads read the real folder again.
		Resources.root = root;
		string log;
		try
		{
			log = TestGame.output(() => LuaManager.executeGameStartupScripts());
		}
		finally
		{
			Resources.root = original;
		}

		Assert.Contains("Lua error in file Lua/Startup/a", log);
		Assert.Contains("broken script", log);
		// The failing a.txt, listed before b.txt in ordinal order, must not stop b.txt from
		// running.
		Assert.Equal("ran", EvilGameManager.gameLua["after"]);
	}
}
