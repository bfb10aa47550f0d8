// Stand-in for UnityEngine immediate-mode GUI (Unity engine): GUILayout, GUILayoutOption, GUIStyle, GUIStyleState, RectOffset. Styles hold their values; nothing is drawn.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize { get; set; }
		public Vector2 contentOffset { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public RectOffset padding { get; set; } = new RectOffset();
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class RectOffset
	{
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }

		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
	}

	public sealed class GUILayoutOption { }

	public class GUILayout
	{
		// Draws nothing; the text is unchanged, as no one types into it.
		public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) { return text; }
	}
}
