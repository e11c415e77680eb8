/*
 * Turns raw accelerometer readings into a count of push cycles and a per-minute rate, checked
 * against a target range from GameOptions. Each fixed step smooths the reading's magnitude, moves
 * the phase to 1 or -1 when it crosses the impulse threshold, and counts one cycle on a 1 to -1
 * change. Once a second the cycles of that second become a per-minute sample, and the last five
 * samples are averaged. ResetDir clears the totals and history between sessions.
 */
using System.Collections.Generic;
using UnityEngine;

public class EvilSensorManager : MonoBehaviour {

	public int phase;
	public int oldphase;
	public bool initialized;
	public Color labelColor;
	public int compressioniTmp;
	public int mediaCompressioniPerMin;
	public int compressioniTotali;
	public List<float> compressioniArchivio = new List<float>();
	private float lastTime;
	public float lastCPM;
	public bool intime;
	private Vector3 olddir;
	private Vector3 dir;
	private Vector3 resetdir;
	private float elapsedMedia;
	private float currentMag;
	private float mag;
	private float v;
	private float elapsedChangePhase;
	private float lastTimeChangePhase;

	protected static EvilSensorManager _self;

	/// <summary>
	/// Looks up the scene instance on first use and caches it; it stays null while no
	/// EvilSensorManager exists.
	/// </summary>
	public static EvilSensorManager Self {
		get {
			if (_self == null) {
				_self = FindObjectOfType(typeof(EvilSensorManager)) as EvilSensorManager;
			}
			return _self;
		}
	}

	private void Initialize() {
		LineDebugger.Self.addNewLine("currentmag", Color.black, 20f, 0f);
		initialized = true;
		lastTime = Time.time;
		compressioniTmp = 0;
		compressioniTotali = 0;
		phase = 0;
	}

	public void ResetDir() {
		phase = 0;
		resetdir = Input.acceleration;
		compressioniArchivio.Clear();
		compressioniTotali = 0;
		mediaCompressioniPerMin = 0;
		Debug.Log("RESET DIR: " + resetdir);
	}

	private void FixedUpdate() {
		// The first fixed step only initializes and takes no sample, so sampling starts one step
		// later.
		if (!initialized) {
			Initialize();
			return;
		}

		olddir = dir;
		dir = Input.acceleration;
		// Shifts the magnitude so rest sits near zero; for a magnitude of 1.6 this gives (1.6 -
		// 1.02) * 2 = 1.16.
		mag = dir.magnitude - 2f + 0.98f;
		mag *= 2f;
		currentMag = Mathf.SmoothDamp(currentMag, mag, ref v, 0.1f);
		LineDebugger.Self.addValueToLine("currentmag", currentMag - 1f);

		float sinceLastChange = Time.time - lastTimeChangePhase;
		// The minimum elapsed time between phase changes debounces the signal, so one shake cannot
		// flip the phase several times.
		if (currentMag > GameOptions.Self.impulseThreshold && sinceLastChange > GameOptions.Self.minElapsedPhaseChange) {
			oldphase = phase;
			phase = 1;
			lastTimeChangePhase = Time.time;
		} else if (currentMag < -GameOptions.Self.impulseThreshold && sinceLastChange > GameOptions.Self.minElapsedPhaseChange) {
			oldphase = phase;
			phase = -1;
			lastTimeChangePhase = Time.time;
		}

		if (oldphase == 1 && phase == -1) {
			compressioniTotali++;
			compressioniTmp++;
			// Setting oldphase to -1 stops the same 1 to -1 change from being counted again on the
			// next steps.
			oldphase = phase;
		}

		elapsedMedia += Time.fixedDeltaTime;
		if (elapsedMedia >= 1f) {
			// Two cycles in one second are stored as 120 per minute; samples of 120, 120, 60, 120
			// and 120 average to 108.
			compressioniArchivio.Add(compressioniTmp * 60f);
			if (compressioniArchivio.Count > 5) {
				compressioniArchivio.RemoveAt(0);
			}
			float sum = 0f;
			for (int i = 0; i < compressioniArchivio.Count; i++) {
				sum += compressioniArchivio[i];
			}
			sum /= compressioniArchivio.Count;
			mediaCompressioniPerMin = Mathf.RoundToInt(sum);
			compressioniTmp = 0;
			// The rate counts as in time only inside the inclusive range of the target plus or
			// minus the allowed delta.
			if (mediaCompressioniPerMin <= GameOptions.Self.metronomeCorrectCPM + GameOptions.Self.acceptableDeltaCPM && mediaCompressioniPerMin >= GameOptions.Self.metronomeCorrectCPM - GameOptions.Self.acceptableDeltaCPM) {
				intime = true;
			} else {
				intime = false;
			}
			elapsedMedia = 0f;
		}
	}

	public DeviceOrientation GetCurrentOrientation() {
		return Input.deviceOrientation;
	}
}
