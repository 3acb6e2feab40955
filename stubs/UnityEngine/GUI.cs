// Stands in for the Unity engine's immediate-mode GUI. Nothing is laid out or drawn: each pass records
// what it draws, in order, and that record is the screen. Clicks and slider values come from the host.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// One drawn control of a GUI pass.
	/// </summary>
	public class GuiEntry
	{
		public string Kind;
		public string Text;
		public string Texture;
		public string Style;
		public bool Enabled;
		public float Value;
		public float Alpha;

		public override string ToString()
		{
			string line = Kind + (string.IsNullOrEmpty(Text) ? string.Empty : " \"" + Text.Replace("\r\n", "\\n") + "\"");
			line += string.IsNullOrEmpty(Texture) ? string.Empty : " [" + Texture + "]";
			line += string.IsNullOrEmpty(Style) ? string.Empty : " (" + Style + ")";
			if (Kind == "Toggle")
			{
				line += Value > 0f ? " on" : " off";
			}
			else if (Kind == "Slider" || Kind == "ScrollView" || Value != 0f)
			{
				line += " = " + Value;
			}
			return line + (Enabled ? string.Empty : " disabled");
		}
	}

	/// <summary>
	/// A style of the skin, named by a string.
	/// </summary>
	public class GUIStyle
	{
		public string name;

		/// <summary>
		/// Unity looks a style name up in the current skin; this stub makes a new style that
		/// carries only the name, so a name the skin lacks still gives a style and is recorded as
		/// given.
		/// </summary>
		public static implicit operator GUIStyle(string name)
		{
			return new GUIStyle { name = name };
		}
	}

	public class GUIContent
	{
		public string text;
		public Texture image;

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}
	}

	public class GUILayoutOption
	{
		internal float value;
	}

	public static class GUI
	{
		internal static List<GuiEntry> pass = new List<GuiEntry>();
		internal static string clickText;
		internal static int clickNumber;
		internal static int clickSeen;
		internal static int sliderNumber;
		internal static float sliderValue;
		internal static int sliderSeen;

		public static GUISkin skin;
		public static Color color = Color.white;
		public static bool enabled = true;
		public static int depth;

		internal static void BeginPass()
		{
			pass = new List<GuiEntry>();
			clickSeen = 0;
			sliderSeen = 0;
			enabled = true;
			color = Color.white;
		}

		internal static GuiEntry Record(string kind, string text, Texture texture, GUIStyle style)
		{
			GuiEntry entry = new GuiEntry
			{
				Kind = kind,
				Text = text,
				Texture = texture == null ? null : texture.name,
				Style = style == null ? null : style.name,
				Enabled = enabled,
				Alpha = color.a
			};
			pass.Add(entry);
			return entry;
		}

		/// <summary>
		/// True when this control is the one the host clicked, and it is enabled.
		/// </summary>
		internal static bool Clicked(GuiEntry entry)
		{
			if (clickText == null || entry.Text != clickText)
			{
				return false;
			}
			clickSeen++;
			return clickSeen == clickNumber && entry.Enabled;
		}

		internal static float Slide(GuiEntry entry, float value, float leftValue, float rightValue)
		{
			sliderSeen++;
			if (sliderSeen == sliderNumber && entry.Enabled)
			{
				value = Mathf.Clamp(sliderValue, leftValue, rightValue);
			}
			entry.Value = value;
			return value;
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Record("Box", text, null, style);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", null, image, null);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Record("Texture", null, image, null);
		}

		/// <summary>
		/// Unity offsets and clips a group's contents; here nothing happens, so ViewBase's slide
		/// transition leaves no trace in the record, while a fade shows in each entry's Alpha.
		/// </summary>
		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption { value = width };
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption { value = height };
		}

		public static void BeginArea(Rect screenRect)
		{
		}

		public static void BeginArea(Rect screenRect, string text, GUIStyle style)
		{
		}

		/// <summary>
		/// An area with a picture records the picture.
		/// </summary>
		public static void BeginArea(Rect screenRect, Texture image, GUIStyle style)
		{
			GUI.Record("Area", null, image, style);
		}

		public static void EndArea()
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		/// <summary>
		/// Unity returns the position as the user scrolled it; this stub returns the one it is
		/// given, so a view never scrolls, and it records the y as the entry's value.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
		{
			GUI.Record("ScrollView", null, null, null).Value = scrollPosition.y;
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void FlexibleSpace()
		{
		}

		public static void Space(float pixels)
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Record("Label", text, null, null);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("Label", text, null, style);
		}

		public static void Box(Texture image, params GUILayoutOption[] options)
		{
			GUI.Record("Box", null, image, null);
		}

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("Box", text, null, style).Value = options.Length > 0 ? options[0].value : 0f;
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Clicked(GUI.Record("Button", text, null, null));
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Clicked(GUI.Record("Button", text, null, style));
		}

		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Clicked(GUI.Record("Button", string.Empty, image, style));
		}

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return Toggle(value, new GUIContent(text), null, options);
		}

		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return Toggle(value, new GUIContent(text), style, options);
		}

		/// <summary>
		/// Returns the flipped value when clicked.
		/// </summary>
		public static bool Toggle(bool value, GUIContent content, GUIStyle style, params GUILayoutOption[] options)
		{
			GuiEntry entry = GUI.Record("Toggle", content.text, content.image, style);
			entry.Value = value ? 1f : 0f;
			return GUI.Clicked(entry) ? !value : value;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			return GUI.Slide(GUI.Record("Slider", null, null, null), value, leftValue, rightValue);
		}
	}
}
