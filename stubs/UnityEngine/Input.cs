// Stands in for Unity's input and the phone's sensors: the start program and the tests set the state.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static bool held, wasHeld, down, up;

		/// <summary>
		/// One g straight down, as a phone lying face up at rest.
		/// </summary>
		public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);

		public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.Portrait;

		/// <summary>
		/// In pixels from the bottom-left corner, as in Unity.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// The key reads as down during the next frame only.
		/// </summary>
		public static void PressKey(KeyCode key) {
			pendingKeys.Add(key);
		}

		public static void SetMouseButton(bool pressed) {
			held = pressed;
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && up;
		}

		internal static void beginFrame() {
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			keysDown = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
		}

		internal static void reset() {
			pendingKeys.Clear();
			keysDown.Clear();
			held = wasHeld = down = up = false;
			acceleration = new Vector3(0f, 0f, -1f);
			deviceOrientation = DeviceOrientation.Portrait;
			mousePosition = new Vector3(0f, 0f, 0f);
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete,
		UpArrow, DownArrow, RightArrow, LeftArrow, Menu,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public enum DeviceOrientation
	{
		Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown
	}
}
