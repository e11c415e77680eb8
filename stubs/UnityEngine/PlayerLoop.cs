// Stands in for Unity's player loop: runs the scene's frames for the start program and the tests.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// One frame of 0.02 s: Start for behaviours not yet started, then FixedUpdate and Update for
		/// each enabled and active one. Behaviours added during the frame begin on the next.
		/// </summary>
		public static void RunFrame() {
			Time.advance();
			Input.beginFrame();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						behaviours.Add((MonoBehaviour)c);
			foreach (MonoBehaviour mb in behaviours) {
				if (running(mb) && !mb.started) {
					mb.started = true;
					Messages.send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours)
				if (running(mb) && mb.started)
					Messages.send(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in behaviours)
				if (running(mb) && mb.started)
					Messages.send(mb, "Update");
		}

		public static void RunFrames(int count) {
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		/// <summary>
		/// Destroys the whole scene and sets time and input back to their start.
		/// </summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			objects.Clear();
			Time.frameCount = 0;
			Input.reset();
			Application.quitRequested = false;
		}

		private static bool running(MonoBehaviour mb) {
			return mb && mb.enabled && mb.gameObject.activeInHierarchy;
		}
	}

	public static class Time
	{
		public const float frameTime = 0.02f;

		public static int frameCount { get; internal set; }

		public static float time {
			get { return (float)(frameCount * (double)frameTime); }
		}

		public static float deltaTime {
			get { return frameTime; }
		}

		public static float fixedDeltaTime {
			get { return frameTime; }
		}

		internal static void advance() {
			frameCount++;
		}
	}
}
