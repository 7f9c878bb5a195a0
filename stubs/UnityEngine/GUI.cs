// Stand-in for UnityEngine (Unity 4): the immediate-mode GUI. OnGUI runs once a frame with that frame's
// event; labels and buttons are recorded (text and rect) for the host to show; missing art is a blank.
namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		KeyDown = 4,
		KeyUp = 5,
		Repaint = 7,
		Used = 12
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public sealed class Event
	{
		public EventType type;

		public KeyCode keyCode;

		public char character;

		public Vector2 mousePosition;

		public static Event current { get; internal set; }

		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }

		public void Use()
		{
			type = EventType.Used;
		}

		public override string ToString()
		{
			return "Event:" + type + " " + keyCode + " '" + character + "'";
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle
	{
		// No fonts here: a plain measure from the text's length.
		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2((content.text == null ? 0 : content.text.Length) * 8f, 20f);
		}
	}

	public class GUISkin : Object
	{
		public Font font { get; set; }

		public GUIStyle GetStyle(string styleName)
		{
			return new GUIStyle();
		}
	}

	public class GUI
	{
		static GUISkin defaultSkin = new GUISkin();

		static GUISkin currentSkin = defaultSkin;

		static string nextControlName;

		static string focusedControl;

		internal static MonoBehaviour behaviour;

		public static Color color { get; set; }

		public static Color backgroundColor { get; set; }

		public static int depth
		{
			set
			{
				if (behaviour != null)
				{
					behaviour.guiDepth = value;
				}
			}
		}

		// Setting null restores the default skin.
		public static GUISkin skin
		{
			get { return currentSkin; }
			set { currentSkin = value == null ? defaultSkin : value; }
		}

		// As Unity's GUIUtility.BeginGUI: each OnGUI starts from the default skin and colours.
		internal static void Begin(MonoBehaviour mb)
		{
			behaviour = mb;
			currentSkin = defaultSkin;
			color = Color.white;
			backgroundColor = Color.white;
			nextControlName = null;
		}

		static bool Clicked(Rect position)
		{
			Event e = Event.current;
			if (e != null && e.type == EventType.MouseDown && position.Contains(e.mousePosition))
			{
				e.Use();
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			World.Draw("Label", text, position);
		}

		public static bool Button(Rect position, string text)
		{
			World.Draw("Button", text, position);
			return Clicked(position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
		}

		/// <summary>
		/// Returns the scroll position unchanged and clips nothing; in Unity the returned position
		/// moves when the user drags or wheels inside the view.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static void FocusControl(string name)
		{
			focusedControl = name;
		}

		public static void UnfocusWindow()
		{
			focusedControl = null;
		}

		public static string TextField(Rect position, string text)
		{
			return TextField(position, text, int.MaxValue);
		}

		// The focused field takes the character of a KeyDown event, up to its max length; Backspace removes the last one.
		public static string TextField(Rect position, string text, int maxLength)
		{
			string controlName = nextControlName;
			nextControlName = null;
			Event e = Event.current;
			if (controlName != null && controlName == focusedControl && e != null && e.type == EventType.KeyDown && (e.character >= ' ' || e.keyCode == KeyCode.Backspace))
			{
				if (e.keyCode == KeyCode.Backspace)
				{
					text = text.Substring(0, System.Math.Max(0, text.Length - 1));
				}
				else if (text.Length < maxLength)
				{
					text += e.character;
				}
				e.Use();
			}
			return text;
		}

		/// <summary>
		/// Only a MouseDown inside the rect sets the value, from the click's horizontal fraction
		/// across it. Holding and dragging changes nothing, unlike Unity, where the thumb follows
		/// the mouse while the button is held.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Event e = Event.current;
			if (Clicked(position))
			{
				value = Mathf.Lerp(leftValue, rightValue, (e.mousePosition.x - position.x) / position.width);
			}
			return value;
		}
	}
}
