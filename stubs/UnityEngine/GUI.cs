// Stand-in for Unity 4's immediate-mode GUI. Nothing is drawn and there is no layout: each control
// is recorded as a line ("button: Menu", "texture: heart", "field: text"; a texture that is not
// there shows as "empty"), and the one that the host clicks returns true.
namespace UnityEngine {
	public static class GUI {
		public delegate void WindowFunction(int id);

		public static bool Button(Rect position, string text) {
			return Engine.Control("button: " + text);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			func(id);
			return clientRect;
		}

		// Returns the text typed this pass, cut to maxLength, else the text given.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			if (Engine.typed != null) {
				text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
			}
			Engine.Control("field: " + text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image) {
			Engine.Control("texture: " + Name(image));
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			return scrollPosition;
		}

		public static void EndScrollView() {}

		internal static string Name(Texture image) {
			return image == null ? "empty" : image.name;
		}
	}

	public static class GUILayout {
		public static bool Button(string text, params GUILayoutOption[] options) {
			return GUI.Button(new Rect(), text);
		}

		public static bool Button(Texture image, params GUILayoutOption[] options) {
			return GUI.Button(new Rect(), GUI.Name(image));
		}

		public static void BeginArea(Rect screenRect) {}
		public static void EndArea() {}
		public static void BeginHorizontal() {}
		public static void EndHorizontal() {}
		public static void BeginVertical() {}
		public static void EndVertical() {}
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption(); }
	}

	public sealed class GUILayoutOption {}

	public sealed class GUIStyle {
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public sealed class GUIStyleState {
		public Texture2D background;
	}

	public enum TextAnchor { MiddleCenter }
}
