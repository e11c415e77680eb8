/*
 * Tests GUI layout, tap routing, label fonts and easing on top of the stub player loop. Each GUI
 * test builds components, runs one frame so their screen rectangles (rx, ry, rw, rh) are worked
 * out, then asserts on pixels, delegate calls or font sizes. The easing tests count frames of 0.02
 * s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GuiTests
{
	/// <summary>
	/// Starts a game, then removes both main-menu GUIs so their components stay out of these layout
	/// and tap checks.
	/// </summary>
	private static void clearMenu()
	{
		TestGame.start();
		EvilGui.Self.destroyGui("MainMenu");
		EvilGui.Self.destroyGui("MainMenuIcons");
	}

	[Fact]
	public void LayoutReadsCoordinateTypesAndAlignments()
	{
		clearMenu();
		EvilGuiPanel corner = EvilGuiPanel.create("T.corner", 10, 20, 100, 50, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Right);
		EvilGuiContainer box = EvilGuiContainer.create("T.box", 40, 60, 200, 100);
		EvilGuiPanel inside = EvilGuiPanel.create("T.inside", 0.1f, -0.2f, 0.5f, 0.5f, box, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		inside.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		EvilGuiImage icon = EvilGuiImage.create("T.icon", ResourceManager.loadTexture("textures/1"), 0.5f, 0.25f, 128, -1);
		icon.setCoordsType(EvilGuiComponent.CoordsType.RelativePosition);
		PlayerLoop.RunFrame();

		// With Bottom and Right alignment the offsets count in from the far edges. On the 480 by
		// 854 screen these numbers assume, rx = 480 - 10 - 100 = 370 and ry = 854 - 20 - 50 = 784.
		Assert.Equal(new[] { 370, 784, 100, 50 }, new[] { corner.rx, corner.ry, corner.rw, corner.rh });
		// Relative coordinates are fractions of the parent box, which is 200 by 100 at (40, 60).
		// The size is 0.5 of that, 100 by 50. Centred, the panel would start at 140 - 50 = 90 and
		// 110 - 25 = 85, and the offsets 0.1 * 200 and -0.2 * 100 move it to 110 and 65.
		Assert.Equal(new[] { 110, 65, 100, 50 }, new[] { inside.rx, inside.ry, inside.rw, inside.rh });
		// A negative height follows the 512x384 texture's aspect.
		Assert.Equal(new[] { 240, 214, 128, 96 }, new[] { icon.rx, icon.ry, icon.rw, icon.rh });

		// After the next frame, moving the right-aligned panel 20 px further from the edge lowers
		// rx by 20: 480 - 30 - 100 = 350.
		corner.x = 30;
		PlayerLoop.RunFrame();
		Assert.Equal(350, corner.rx);
	}

	[Fact]
	public void TapsGoFrontToBackUntilAComponentGathersThem()
	{
		clearMenu();
		List<string> calls = new List<string>();
		EvilGuiPanel back = EvilGuiPanel.create("T.back", 0, 0, 200, 200);
		back.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, (p, s) => calls.Add("back"));
		EvilGuiLabel label = EvilGuiLabel.create("T.label", "TAP", 10, 10);
		label.zorder = 1;
		label.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, (p, s) => calls.Add("label"));
		EvilGuiImage off = EvilGuiImage.create("T.off", ResourceManager.loadTexture("textures/lente"), 0, 0, 200, 200);
		off.zorder = 2;
		off.enabled = false;
		off.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, (p, s) => calls.Add("off"));
		// The modal sits above everything (zorder 5) but lets taps it does not use pass on. The
		// disabled image at zorder 2 must be skipped even though it covers the tap.
		EvilGuiContainer modal = EvilGuiContainer.create("T.modal", 0, 0, 100, 200);
		modal.zorder = 5;
		modal.gatherClicks = false;
		EvilGuiPanel dialog = EvilGuiPanel.create("T.dialog", 0, 100, 100, 100, modal);
		dialog.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, (p, s) => calls.Add("dialog"));
		modal.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, (p, s) => calls.Add("modal"));
		PlayerLoop.RunFrame();

		TestGame.tap("T.label");
		// The label tap lands outside the dialog, so it passes from front to back: modal, then
		// label, then back. The disabled image is left out.
		Assert.Equal(new[] { "modal", "label", "back" }, calls);

		calls.Clear();
		Scene.run("tap 50 150");
		// At (50, 150) the child dialog takes the tap and stops it. Neither its modal parent nor
		// the panels behind it are called.
		Assert.Equal(new[] { "dialog" }, calls);
	}

	[Fact]
	public void ALabelTakesNoTextAndScalesItsFontSizeOnce()
	{
		clearMenu();
		EvilGuiLabel empty = EvilGuiLabel.create("T.empty", null, 0, 0);
		PlayerLoop.RunFrame();
		Assert.Equal(0f, empty.w);

		EvilGuiLabel label = EvilGuiLabel.create("T.label", "TAP", 0, 0);
		// The scale set here must also apply to a font size given later: 20 * 2 = 40.
		label.setFontScale(2f);
		label.setFontSize(20);
		Assert.Equal(40, label.fontSize);
		label.setFontScale(1.5f);
		// The new scale applies to the base size 20, not to 40, so the result is 30 rather than
		// 60.
		Assert.Equal(30, label.fontSize);
	}

	[Fact]
	public void EveryCurveRunsFromZeroToOne()
	{
		foreach (EasingType type in Enum.GetValues(typeof(EasingType)))
		{
			Assert.Equal(0f, Easing.curve(type, 0f), 4);
			Assert.Equal(1f, Easing.curve(type, 1f), 4);
		}
		// The cubic curves at 0.5: 0.5³ = 0.125, and 1 - 0.5³ = 0.875.
		Assert.Equal(0.125f, Easing.curve(EasingType.InCubic, 0.5f), 4);
		Assert.Equal(0.875f, Easing.curve(EasingType.OutCubic, 0.5f), 4);
		Assert.Equal(0.5f, Easing.curve(EasingType.InOutCubic, 0.5f), 4);
		Assert.True(Easing.curve(EasingType.BackInCubic, 0.2f) < 0f);
		Assert.True(Easing.curve(EasingType.OutElasticBig, 0.3f) > 1f);
	}

	[Fact]
	public void ADelaySetAfterTheEasingIsCreatedStillHolds()
	{
		TestGame.start();
		List<float> values = new List<float>();
		int completed = 0;
		Easing.easeFloat(10f, 20f, 0.1f, EasingType.Linear)
			.setOnEasingProgressFloat((es, v) => values.Add(v))
			.setOnEasingComplete(() => completed++)
			.setDelay(0.08f);
		// The delay of 0.08 s is exactly four frames of 0.02 s, so nothing is reported in them.
		PlayerLoop.RunFrames(4);
		Assert.Empty(values);
		PlayerLoop.RunFrames(10);
		// The 0.1 s ease spans five frames and moves 10 → 20 in equal steps of 2. The completion
		// callback must run once only, though frames keep running after the end.
		Assert.Equal(new[] { 12f, 14f, 16f, 18f, 20f }, values);
		Assert.Equal(1, completed);
	}
}
