/*
 * Tests sequences of easings, waits and code steps run by the player loop, the
 * frame-rate-independent timers of TimedExecution, and in-game states stepped each frame. Frame
 * numbers are read from Time.frameCount, which rises by one per 0.02 s frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SequenceTests
{
	/// <summary>
	/// Counts entries and updates, to show which state is entered and how often it is stepped.
	/// </summary>
	class CountingState : State
	{
		public int enters;
		public int updates;

		public override void onStateEnter()
		{
			enters++;
		}

		public override void update()
		{
			updates++;
		}
	}

	[Fact]
	public void SequenceEasesWaitsRunsCodeAndEndsOnce()
	{
		TestGame.start();
		List<int> easeFrames = new List<int>();
		float last = 0;
		int codeFrame = 0;
		int ends = 0;
		SequenceManager seq = new SequenceManager();
		seq.queue(Easing.easeFloat(0, 1, 0.1f, EasingType.Linear).setOnEasingProgressFloat((es, v) => { easeFrames.Add(Time.frameCount); last = v; }), false);
		seq.queue(0.1f);
		seq.queue(() => codeFrame = Time.frameCount);
		seq.queueEnd(() => ends++);
		seq.play();
		int f = Time.frameCount;

		PlayerLoop.RunFrames(10);
		// The 0.1 s ease takes the five frames right after play. The 0.1 s wait then takes the
		// next five, so the code step has not run after ten frames.
		Assert.Equal(new List<int> { f + 1, f + 2, f + 3, f + 4, f + 5 }, easeFrames);
		Assert.Equal(1f, last);
		Assert.Equal(0, codeFrame);
		Assert.Contains(seq, Sequencer.sequences);

		PlayerLoop.RunFrame();
		// The code step runs on the eleventh frame. The end callback runs in the same frame, and
		// the sequence is removed from the running list.
		Assert.Equal(f + 11, codeFrame);
		Assert.Equal(1, ends);
		Assert.DoesNotContain(seq, Sequencer.sequences);
		PlayerLoop.RunFrames(5);
		Assert.Equal(1, ends);
	}

	[Fact]
	public void PausedSequenceHoldsItsEasingUntilPlayed()
	{
		TestGame.start();
		List<float> progress = new List<float>();
		bool done = false;
		SequenceManager seq = new SequenceManager();
		seq.queue(Easing.easeFloat(0, 1, 0.1f, EasingType.Linear).setOnEasingProgressFloat((es, v) => progress.Add(v)), false);
		seq.queue(() => done = true);
		seq.play();
		PlayerLoop.RunFrames(2);

		seq.pause();
		PlayerLoop.RunFrames(20);
		Assert.Equal(2, progress.Count);
		Assert.False(done);

		seq.play();
		PlayerLoop.RunFrames(3);
		// The two eased values before the pause plus three after make five. The fifth is 1, and
		// the code step follows in those same three frames.
		Assert.Equal(1f, progress[4]);
		Assert.True(done);
	}

	[Fact]
	public void ExecuteEveryCarriesTheRemainder()
	{
		TimedExecution timer = new TimedExecution();
		string calls = "";
		for (int i = 1; i <= 10; i++)
		{
			timer.ExecuteEvery(500, 0.375f, () => calls += i + " ");
		}
		// The expected calls match a running total that fires once it reaches 500 and keeps the
		// rest. Adding 375 each time gives 375, 750 (fire, keep 250), 625 (fire, keep 125), 500
		// (fire, keep 0), then the same again.
		Assert.Equal("2 3 4 6 7 8 10 ", calls);
	}

	[Fact]
	public void ToggleEveryAlternatesItsCallbacks()
	{
		TimedExecution timer = new TimedExecution();
		string calls = "";
		for (int i = 0; i < 5; i++)
		{
			timer.ToggleEvery(100, 0.1f, () => calls += "a", () => calls += "b");
		}
		// Each call adds 0.1 s, one whole 100 period, so the callbacks alternate from the first:
		// a, b, a, b, a.
		Assert.Equal("ababa", calls);
	}

	[Fact]
	public void InGameStatesSetActiveAndAreSteppedEachFrame()
	{
		TestGame.start();
		CountingState starting = new CountingState();
		StateManager states = new StateManager();
		states.addState(new inGameState_GameInit(), "GameInit");
		states.addState(new inGameState_GameRunning(), "GameRunning");
		states.addState(starting, "GameStarting");
		GamePlayManager.inGameManager = states;
		try
		{
			states.changeToState("GameRunning");
			Assert.True(GamePlayManager.active);
			states.changeToState("GameInit");
			Assert.False(GamePlayManager.active);
			// Entering GameInit is expected to move on at once into GameStarting, entering it
			// once.
			Assert.Equal(1, starting.enters);

			PlayerLoop.RunFrames(3);
			// Installed as GamePlayManager.inGameManager, the state machine is stepped once per
			// frame. The finally clears it so later tests start without it.
			Assert.Equal(3, starting.updates);
		}
		finally
		{
			GamePlayManager.inGameManager = null;
		}
	}
}
