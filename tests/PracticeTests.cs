/*
 * Tests the practice screens. The guideline slides follow drags, flicks and the magnifier. The CPR
 * tutor counts compressions from simulated accelerometer readings, shows the rate, swaps hearts on
 * each beat and opens help. Helpers read a component's x or label text by name and count open
 * modal texts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PracticeTests
{
	private static int x(string name)
	{
		return TestGame.find(name).rx;
	}

	private static string text(string name)
	{
		return ((EvilGuiLabel)TestGame.find(name)).text;
	}

	private static int modalTexts()
	{
		// Counting by name catches a modal left open twice, which a single find would miss.
		return EvilGui.Self.components.Count(c => c != null && c.name == "Modal.text");
	}

	/// <summary>
	/// Pushes in a cycle of frames above and below one g.
	/// </summary>
	private static void compress(int cycles, int framesDown, int framesUp)
	{
		for (int i = 0; i < cycles; i++)
		{
			// A z of -1.5 g for the down phase and -0.5 g for the up phase. One down-up pair is
			// one compression.
			Input.acceleration = new Vector3(0f, 0f, -1.5f);
			PlayerLoop.RunFrames(framesDown);
			Input.acceleration = new Vector3(0f, 0f, -0.5f);
			PlayerLoop.RunFrames(framesUp);
		}
	}

	[Fact]
	public void SlidesFollowDragsAndFlicksWithinTheirEnds()
	{
		TestGame.start();
		TestGame.enterFromMenu(0);
		PlayerLoop.RunFrames(30);
		// The first slide rests at x = 0 once its entry animation, 30 frames, is done.
		Assert.Equal(0, x("Guidelines.1"));
		Assert.Equal(8, EvilGui.Self.components.Count(c => c != null && c.name.StartsWith("Guidelines.pagina_")));

		Scene.run("drag 100 300 400 300 10");
		PlayerLoop.RunFrames(30);
		// Dragging right on the first slide must snap back: there is no page before it.
		Assert.Equal(0, x("Guidelines.1"));

		Scene.run("drag 400 300 100 300 10");
		Scene.run("drag 400 300 100 300 10");
		PlayerLoop.RunFrames(30);
		Assert.Equal(-Screen.width, x("Guidelines.1"));
		Assert.Equal(0, x("Guidelines.2"));
		Assert.Equal("2", text("Guidelines.pagina_1"));
		// Slides after the current one are expected to wait at the same x.
		Assert.Equal(x("Guidelines.3"), x("Guidelines.4"));

		// Slow and short, then released at once: a flick.
		Scene.run("drag 100 300 120 300 4");
		PlayerLoop.RunFrames(30);
		Assert.Equal(0, x("Guidelines.1"));
		Assert.Equal(Screen.width, x("Guidelines.2"));

		for (int i = 0; i < 8; i++)
		{
			Scene.run("drag 400 300 100 300 10");
			PlayerLoop.RunFrames(30);
		}
		// Eight left drags from the first slide need only seven moves to reach the last. The extra
		// drag must leave slide 8 in place.
		Assert.Equal(0, x("Guidelines.8"));

		Scene.run("key Escape");
		PlayerLoop.RunFrames(40);
		Assert.NotNull(TestGame.find("MainMenu.Button_0"));
		Assert.Null(TestGame.find("Guidelines.8"));
	}

	[Fact]
	public void MagnifierOpensTheLongTextAndOkClosesIt()
	{
		TestGame.start();
		// Before entering, the second slide's long text is set to its own key. On that slide the
		// test then expects the lens to be disabled and no modal to open.
		CatalogManager.Self["SLIDE_LT_2"] = "SLIDE_LT_2";
		TestGame.enterFromMenu(0);
		PlayerLoop.RunFrames(30);

		EvilGuiComponent lens = TestGame.find("Guidelines.Lente0");
		// The tap point is the lens centre on the first slide. It is reused later at the same
		// screen position for the other slides.
		string tapLens = "tap " + (lens.rx + lens.rw / 2) + " " + (lens.ry + lens.rh / 2);
		Scene.run(tapLens);
		PlayerLoop.RunFrame();
		Assert.Equal(1, modalTexts());
		Assert.Equal(CatalogManager.Self["SLIDE_LT_1"], text("Modal.text"));
		TestGame.tap("Modal.OK");
		Assert.Null(TestGame.find("Modal.bg"));

		Scene.run("drag 400 300 100 300 10");
		PlayerLoop.RunFrames(30);
		Assert.False(TestGame.find("Guidelines.Lente1").enabled);
		Scene.run(tapLens);
		Assert.Equal(0, modalTexts());

		Scene.run("drag 100 300 400 300 10");
		PlayerLoop.RunFrames(30);
		// A modal is opened on the first slide and left open while MENU is tapped. Leaving must
		// close it and add no second background logo.
		Scene.run(tapLens);
		TestGame.tap("Guidelines.MENU");
		PlayerLoop.RunFrames(40);
		Assert.NotNull(TestGame.find("MainMenu.Button_0"));
		Assert.Equal(0, modalTexts());
		Assert.Single(EvilGui.Self.components, c => c != null && c.name.EndsWith("SfondoLogo"));
	}

	[Fact]
	public void PracticeCountsCompressionsAndColoursTheRate()
	{
		TestGame.start();
		TestGame.enterFromMenu(1);
		EvilGuiComponent rate = TestGame.find("Tutor.currentCPM");

		// 16 compressions of 12 + 13 = 25 frames each. 25 frames are 0.5 s, so the rate is 60 /
		// 0.5 = 120 a minute, shown green.
		compress(16, 12, 13);
		Assert.Equal("16", text("Tutor.Compressions"));
		Assert.Equal("120", text("Tutor.currentCPM"));
		Assert.Equal(Color.green, rate.getColor());

		// Six slower compressions of 50 frames, that is 1 s, bring the count to 22 and the rate to
		// 60, shown red.
		compress(6, 25, 25);
		Assert.Equal("22", text("Tutor.Compressions"));
		Assert.Equal("60", text("Tutor.currentCPM"));
		Assert.Equal(Color.red, rate.getColor());

		TestGame.tap("Tutor.RESET");
		PlayerLoop.RunFrame();
		Assert.Equal("0", text("Tutor.Compressions"));
		Assert.Equal("0", text("Tutor.currentCPM"));
	}

	[Fact]
	public void HeartsSwapWithABeepOnEveryBeat()
	{
		TestGame.start();
		TestGame.enterFromMenu(1);
		EvilGuiComponent big = TestGame.find("Tutor.hearthBIG");
		EvilGuiComponent small = TestGame.find("Tutor.hearthSMALL");
		float before = big.getColor().a;

		// At 110 a minute a beat lasts 60/110 s, about 27.3 frames, so ten beats fall within 280.
		string log = TestGame.output(() => PlayerLoop.RunFrames(28 * 10));
		Assert.Equal(10, log.Split('\n').Count(line => line == "PlayOneShot: beep volume 0.8"));
		// Ten beats swap the hearts an even number of times, so the big heart's alpha is back
		// where it began. The two alphas always add up to 1.
		Assert.Equal(before, big.getColor().a);
		Assert.Equal(1f, big.getColor().a + small.getColor().a);
		PlayerLoop.RunFrames(28);
		// The eleventh beat falls within 28 more frames and swaps them again.
		Assert.NotEqual(before, big.getColor().a);
	}

	[Fact]
	public void HelpOpensAModalThatOkCloses()
	{
		TestGame.start();
		TestGame.enterFromMenu(1);

		TestGame.tap("Tutor.HELP");
		PlayerLoop.RunFrame();
		Assert.Equal(CatalogManager.Self["TUTOR_TEXT"], text("Modal.text"));
		TestGame.tap("Modal.OK");
		Assert.Null(TestGame.find("Modal.text"));

		// Help is opened a second time and left open. Going back to the menu must remove it
		// together with the tutor's components.
		TestGame.tap("Tutor.HELP");
		TestGame.tap("Guidelines.MENU");
		PlayerLoop.RunFrames(40);
		Assert.NotNull(TestGame.find("MainMenu.Button_0"));
		Assert.Null(TestGame.find("Tutor.RESET"));
		Assert.Null(TestGame.find("Modal.text"));
	}
}
