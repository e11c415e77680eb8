/// <summary>
/// Runs callbacks on a fixed interval from accumulated frame time. Both methods add to the same
/// elapsed counter, so one instance should drive only one of them.
/// </summary>
public class TimedExecution {

	private float elapsed;
	protected int pass;

	public delegate void TimedDelegate();

	public bool ExecuteEvery(int msec, float deltaTime, TimedDelegate toCall) {
		elapsed += deltaTime;
		if (elapsed * 1000f >= msec) {
			// Subtracting the interval keeps the remainder; with 100 ms and 0.13 s elapsed, 0.03 s
			// carries over. The method fires at most once per call.
			elapsed -= msec / 1000f;
			toCall();
			return true;
		}
		return false;
	}

	public bool ToggleEvery(int msec, float deltaTime, TimedDelegate toCallFirst, TimedDelegate toCallSecond) {
		elapsed += deltaTime;
		if (elapsed * 1000f >= msec) {
			elapsed -= msec / 1000f;
			// Even pass counts call the first delegate and odd counts the second, so the two
			// alternate.
			if (pass % 2 == 0) {
				toCallFirst();
			} else {
				toCallSecond();
			}
			pass++;
			return true;
		}
		return false;
	}
}
