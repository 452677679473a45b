// Stand-in for Unity's UnityEngine (Unity 4): immediate-mode GUI, input, textures, materials, resources.
// What OnGUI draws in a frame is recorded: that record is the screen.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Resources
	{
		/// <summary>The art is missing: a blank texture named after the path.</summary>
		public static Object Load(string path) => new Texture2D { name = path };
	}

	public enum KeyCode { Escape = 27, A = 97, N = 110 }

	public static class Input
	{
		/// <summary>True for the frame that the key is given.</summary>
		public static bool GetKeyDown(KeyCode key) => Host.key == key;
	}

	/// <summary>One thing drawn on the screen: its kind, place, texture or style name, and text.</summary>
	public class Drawn
	{
		public string kind, name, text;
		public Rect rect;
	}

	public static class GUI
	{
		static Rect group;

		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, image?.name, null);

		/// <summary>True for the first button drawn under the frame's click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var drawn = Draw("button", position, style.name, text);
			if (Host.click is not { } click || !drawn.rect.Contains(click.x, click.y))
				return false;
			Host.click = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, style.name, text);

		public static void Box(Rect position, string text, GUIStyle style) => Draw("box", position, style.name, text);

		public static void BeginGroup(Rect position) => group = position;

		public static void EndGroup() => group = default;

		static Drawn Draw(string kind, Rect position, string name, string text)
		{
			var drawn = new Drawn { kind = kind, name = name, text = text, rect = new Rect(position.x + group.x, position.y + group.y, position.width, position.height) };
			Host.drawing.Add(drawn);
			return drawn;
		}
	}
}
