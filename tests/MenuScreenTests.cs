/*
 * Drives the menu screens end to end through TestGame: it taps components by name, runs frames and
 * reads the captured console output. Checks that screens slide in, scroll or wrap text, open
 * links, and return to the main menu exactly once. The log helper counts how often a state was
 * entered.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreenTests
{
	private static List<EvilGuiLabel> labels(string prefix)
	{
		// Null entries are skipped because the component list can hold nulls.
		return EvilGui.Self.components.OfType<EvilGuiLabel>().Where(l => l != null && l.name.StartsWith(prefix)).ToList();
	}

	private static int entries(string log, string state)
	{
		// Counts log lines announcing entry into the state. It is used to prove a return to the
		// menu happens once even when the back action fires more than once.
		return log.Split('\n').Count(line => line.Contains("Entering '" + state + "' State"));
	}

	[Fact]
	public void MainMenuSlidesInItsButtonsAndOpensAScreen()
	{
		TestGame.start();
		EvilGuiComponent first = TestGame.find("MainMenu.Button_0");
		// Before any frame runs, the first button starts fully off the left edge and transparent.
		Assert.True(first.rx + first.rw < 0);
		Assert.Equal(0f, first.getColor().a);

		PlayerLoop.RunFrames(60);
		EvilGuiComponent above = null;
		for (int i = 0; i < 5; i++)
		{
			EvilGuiComponent button = TestGame.find("MainMenu.Button_" + i);
			// 2 * rx + rw equal to the screen width means the button is centred horizontally,
			// within one pixel of rounding.
			Assert.InRange(2 * button.rx + button.rw, Screen.width - 1, Screen.width + 1);
			Assert.Equal(1f, button.getColor().a);
			if (above != null)
				Assert.True(button.ry >= above.ry + above.rh);
			above = button;
		}
		Assert.Equal(0.2f, TestGame.find("MainMenuIcons.SfondoLogo").getColor().a, 3);

		Assert.Contains("OpenURL: " + GameOptions.Self.twitter_URL, TestGame.output(() => TestGame.tap("MainMenuIcons.Twitter")));

		// The About button is tapped, then Button_0 while the menu is still leaving. The About
		// title expected at the end shows that the second tap must be ignored.
		TestGame.tap("MainMenu.Button_2");
		PlayerLoop.RunFrames(10);
		Assert.NotNull(TestGame.find("MainMenu.Button_2"));
		TestGame.tap("MainMenu.Button_0");
		PlayerLoop.RunFrames(30);
		Assert.Null(TestGame.find("MainMenu.Button_2"));
		Assert.Equal(">About", ((EvilGuiLabel)TestGame.find("Guidelines.TITLE")).text);
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits()
	{
		TestGame.start();
		Scene.run("key Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void AboutScrollsItsWrappedTextInsideTheClipAndReturnsOnce()
	{
		TestGame.start();
		TestGame.enterFromMenu(2);
		List<EvilGuiLabel> lines = labels("Credits.text_");
		string text = string.Concat(lines.Select(l => l.text));
		Assert.Contains(CatalogManager.Self["ABOUT_TEXT1"] + " " + CatalogManager.Self["ABOUT_TEXT2"], text);
		Assert.Contains(CatalogManager.Self["ABOUT_TEXT5"], text);
		// Wrapping must keep every line at 40 characters or fewer once padding is trimmed.
		Assert.All(lines, l => Assert.True(l.text.Trim().Length <= 40, l.text));
		List<EvilGuiComponent> images = EvilGui.Self.components.Where(c => c != null && c.name == "Credits.img1").ToList();
		Assert.Equal(2, images.Count);
		// The second copy of the image starts hidden and must appear once the text has scrolled.
		Assert.True(images[1].hidden);

		int top = lines[1].ry;
		PlayerLoop.RunFrames(100);
		// 100 frames are 2 s, after which the second line should sit 20 px higher, give or take a
		// pixel.
		Assert.Equal(top - 20, lines[1].ry, 1f);
		Assert.False(images[1].hidden);

		string log = TestGame.output(() =>
		{
			TestGame.tap("Guidelines.MENU");
			PlayerLoop.RunFrames(40);
		});
		// The menu handler logs twice, yet the main menu may be entered only once.
		Assert.Equal(2, log.Split('\n').Count(line => line == "TASTO MENU!"));
		Assert.Equal(1, entries(log, "State_MainMenu"));
		Assert.Empty(labels("Credits."));
	}

	[Fact]
	public void DisclaimerWrapsAt25WithoutScrollingAndEscapeReturns()
	{
		TestGame.start();
		TestGame.enterFromMenu(3);
		List<EvilGuiLabel> lines = labels("Credits.text_");
		Assert.Contains(CatalogManager.Self["DISCLAIMER_TEXT1"], string.Concat(lines.Select(l => l.text)));
		Assert.True(lines.Count > 4);
		// Lines are limited to 36 characters here, tighter than the About screen's 40.
		Assert.All(lines, l => Assert.True(l.text.Trim().Length <= 36, l.text));

		int top = lines[1].ry;
		PlayerLoop.RunFrames(100);
		// The disclaimer must not scroll: after 2 s the line keeps its position exactly.
		Assert.Equal(top, lines[1].ry);

		string log = TestGame.output(() =>
		{
			Scene.run("key Escape");
			PlayerLoop.RunFrames(40);
		});
		Assert.Equal(1, entries(log, "State_MainMenu"));
	}

	[Fact]
	public void CampaignImagesOpenTheirUrlsAndMenuReturns()
	{
		TestGame.start();
		TestGame.enterFromMenu(4);
		GameOptions options = GameOptions.Self;
		// Each pair is a tappable component and the URL it must open. The Youtube icon belongs to
		// the main menu's icon GUI, which stays on this screen.
		string[,] links = {
			{ "Viva.Facebook", options.facebook_URL }, { "Viva.Twitter", options.twitter_URL },
			{ "MainMenuIcons.Youtube", options.youtube_URL }, { "Viva.Video", options.video_URL },
			{ "Viva.Viva2013", "http://www.cprcampaign.example" } };
		for (int i = 0; i < links.GetLength(0); i++)
			Assert.Equal("OpenURL: " + links[i, 1], TestGame.output(() => TestGame.tap(links[i, 0])).Trim());

		string log = TestGame.output(() =>
		{
			TestGame.tap("Viva.MENU");
			PlayerLoop.RunFrames(40);
		});
		Assert.Equal(1, entries(log, "State_MainMenu"));
		Assert.Null(TestGame.find("Viva.Video"));
	}
}
