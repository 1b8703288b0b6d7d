// A stand-in for the Unity engine: the immediate GUI, answering one click a frame and keeping the frame's calls.
namespace UnityEngine {
	public static class GUI {
		public static Color backgroundColor;

		public static void DrawTexture(Rect position, Texture image) { Engine.drawn.Add("texture " + image + " " + position); }

		public static bool Button(Rect position, Texture image) { return Clicked("button " + image, position); }

		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked("button " + style.normal.background + text, position); }

		public static void Label(Rect position, string text, GUIStyle style) { Engine.drawn.Add("label " + text + " " + position); }

		/// <summary>
		/// Unlike Unity's press-and-release events, one stored click point is tested, and the first
		/// button drawn over it clears it.
		/// </summary>
		static bool Clicked(string what, Rect position) {
			Engine.drawn.Add(what + " " + position);
			if (Engine.clickX == null || !position.Contains(Engine.clickX.Value, Engine.clickY.Value)) return false;
			Engine.clickX = Engine.clickY = null;
			return true;
		}
	}

	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); }
}
