using UnityEngine;

/// <summary>
/// Eases a float from one value to another over a time, one step a frame, on a game object of its
/// own. It starts on a later frame, so a delay set after easeFloat still holds, and its object is
/// destroyed when it completes.
/// </summary>
public class Easing : MonoBehaviour
{
	public delegate void EasingEvent();
	public delegate void EasingProgressFloat(Easing es, float val);

	private float from;
	private float to;
	private float time;
	private float delay;
	private float elapsed;
	private EasingType type;
	private bool paused;
	private bool started;
	private EasingEvent onStart;
	private EasingEvent onComplete;
	private EasingProgressFloat onProgressFloat;

	public static Easing easeFloat(float from, float to, float time, EasingType type)
	{
		Easing es = new GameObject("Easing").AddComponent<Easing>();
		es.from = from;
		es.to = to;
		es.time = time;
		es.type = type;
		return es;
	}

	public Easing setDelay(float seconds)
	{
		delay = seconds;
		return this;
	}

	public Easing setOnEasingStart(EasingEvent handler)
	{
		onStart += handler;
		return this;
	}

	public Easing setOnEasingProgressFloat(EasingProgressFloat handler)
	{
		onProgressFloat += handler;
		return this;
	}

	public Easing setOnEasingComplete(EasingEvent handler)
	{
		onComplete += handler;
		return this;
	}

	public void pause()
	{
		paused = true;
	}

	public void play()
	{
		paused = false;
	}

	void Update()
	{
		if (paused)
			return;
		// Half a frame of slack keeps float sums from adding a frame to a delay or a duration.
		if (delay > Time.deltaTime / 2f)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!started)
		{
			started = true;
			if (onStart != null)
				onStart();
		}
		elapsed += Time.deltaTime;
		float t = elapsed >= time - Time.deltaTime / 2f ? 1f : elapsed / time;
		if (onProgressFloat != null)
			onProgressFloat(this, from + (to - from) * curve(type, t));
		if (t >= 1f)
		{
			Destroy(gameObject);
			if (onComplete != null)
				onComplete();
		}
	}

	/// <summary>
	/// Maps time 0..1 to progress 0..1. Custom, CustomAnimationCurve and SplinePath are given no
	/// curve by any caller and run as Linear.
	/// </summary>
	public static float curve(EasingType type, float t)
	{
		switch (type)
		{
		case EasingType.InQuadratic: return Mathf.Pow(t, 2f);
		case EasingType.InCubic: return Mathf.Pow(t, 3f);
		case EasingType.InQuartic: return Mathf.Pow(t, 4f);
		case EasingType.InQuintic: return Mathf.Pow(t, 5f);
		case EasingType.OutCubic: return 1f - Mathf.Pow(1f - t, 3f);
		case EasingType.OutQuartic: return 1f - Mathf.Pow(1f - t, 4f);
		case EasingType.OutQuintic: return 1f - Mathf.Pow(1f - t, 5f);
		case EasingType.InOutCubic: return inOut(t, 3f);
		case EasingType.InOutQuintic: return inOut(t, 5f);
		case EasingType.OutInCubic: return outIn(t, 3f);
		case EasingType.OutInQuartic: return outIn(t, 4f);
		case EasingType.BackInCubic: return backIn(t, 3f);
		case EasingType.BackInQuartic: return backIn(t, 4f);
		case EasingType.OutBackCubic: return 1f - backIn(1f - t, 3f);
		case EasingType.OutBackQuartic: return 1f - backIn(1f - t, 4f);
		case EasingType.OutElasticSmall: return outElastic(t, 10f, 0.3f);
		case EasingType.OutElasticBig: return outElastic(t, 6f, 0.45f);
		case EasingType.InElasticSmall: return 1f - outElastic(1f - t, 10f, 0.3f);
		case EasingType.InElasticBig: return 1f - outElastic(1f - t, 6f, 0.45f);
		default: return t;
		}
	}

	private static float inOut(float t, float power)
	{
		return t < 0.5f ? Mathf.Pow(2f * t, power) / 2f : 1f - Mathf.Pow(2f - 2f * t, power) / 2f;
	}

	private static float outIn(float t, float power)
	{
		return t < 0.5f ? (1f - Mathf.Pow(1f - 2f * t, power)) / 2f : 0.5f + Mathf.Pow(2f * t - 1f, power) / 2f;
	}

	/// <summary>
	/// Pulls back below 0 before it sets off.
	/// </summary>
	private static float backIn(float t, float power)
	{
		float s = 1.70158f;
		return (s + 1f) * Mathf.Pow(t, power) - s * Mathf.Pow(t, power - 1f);
	}

	/// <summary>
	/// Overshoots and swings around 1, the swings dying by decay over a period.
	/// </summary>
	private static float outElastic(float t, float decay, float period)
	{
		if (t <= 0f || t >= 1f)
			return t <= 0f ? 0f : 1f;
		return 1f + Mathf.Pow(2f, -decay * t) * Mathf.Sin((t - period / 4f) * 2f * Mathf.PI / period);
	}
}
