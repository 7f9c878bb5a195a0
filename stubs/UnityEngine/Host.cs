// Stand-in for the Unity 4 player's host side: what the example program and the tests use to drive the
// engine stand-in (register scenes and prefabs, step frames, give the player's input, read what the GUI
// drew, answer as the web page, start a fresh world).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public class Item
		{
			public string Kind;
			public string Text;
			public Rect Rect;

			public override string ToString()
			{
				return Kind + ": " + Text;
			}
		}

		internal class Input
		{
			public KeyCode key;
			public char character;
			public bool mouse;
			public int button;
			public Vector2 position;
			public bool release;
		}

		// Every type's statics back to their first values, no objects, time 0.
		public static void Reset(bool keepPlayerPrefs = false)
		{
			World.Reset(keepPlayerPrefs);
		}

		public static void RegisterScene(string name, Action build)
		{
			World.scenes[name] = build;
		}

		public static void RegisterPrefab(string name, Func<GameObject> build)
		{
			World.prefabBuilders[name] = build;
		}

		public static float FixedDelta
		{
			get { return World.fixedDelta; }
			set { World.fixedDelta = value; }
		}

		// When true, frames keep to the wall clock's pace from then on.
		public static bool Paced
		{
			get { return World.paced; }
			set
			{
				if (value && !World.paced)
				{
					World.wallStart = DateTime.Now.AddSeconds(-Time.time);
				}
				World.paced = value;
			}
		}

		public static bool QuitRequested { get { return World.quitRequested; } }

		public static List<Exception> Errors { get { return World.errors; } }

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				World.Step();
			}
		}

		public static void Run(float seconds)
		{
			Step((int)Math.Round(seconds / World.fixedDelta));
		}

		// The key's KeyDown event reaches OnGUI in the next frame; Input shows it held from the frame after.
		public static void Press(KeyCode key, char character = '\0')
		{
			Input input = new Input();
			input.key = key;
			input.character = character;
			World.Queue(input);
		}

		public static void Release(KeyCode key)
		{
			Input input = new Input();
			input.key = key;
			World.Release(input);
		}

		// A typed character: pressed, then released a frame later.
		public static void Type(char character)
		{
			Input input = new Input();
			input.key = char.IsLetterOrDigit(character) || character == ' ' ? (KeyCode)char.ToLowerInvariant(character) : KeyCode.None;
			input.character = character;
			input.release = true;
			World.Queue(input);
		}

		// The button goes down at GUI point (x, y) in the next frame, with a MouseDown event, and up the frame after.
		public static void Click(float x, float y, int button = 0)
		{
			Input input = new Input();
			input.mouse = true;
			input.button = button;
			input.position = new Vector2(x, y);
			World.Click(input);
		}

		public static void MouseButton(int button, bool down)
		{
			UnityEngine.Input.mouseHeld[button] = down;
			if (down)
			{
				UnityEngine.Input.mouseDown[button] = true;
			}
			else
			{
				UnityEngine.Input.mouseUp[button] = true;
			}
		}

		public static void MoveMouse(float dx, float dy)
		{
			UnityEngine.Input.mouseX = dx;
			UnityEngine.Input.mouseY = dy;
		}

		// The labels and buttons the GUI drew in the last frame.
		public static List<Item> Drawn { get { return World.drawn; } }

		public static bool Shows(string text)
		{
			return World.drawn.Exists(delegate (Item i) { return i.Text == text; });
		}

		public static string PageUrl
		{
			get { return World.pageUrl; }
			set { World.pageUrl = value; }
		}

		public static Action<string, object[]> PageCall
		{
			get { return World.pageCall; }
			set { World.pageCall = value; }
		}

		public static Action<string> PageEval
		{
			get { return World.pageEval; }
			set { World.pageEval = value; }
		}

		internal static void EachFrame(Action action)
		{
			World.frameActions.Add(action);
		}

		internal static void Broadcast(string method)
		{
			World.Broadcast(method);
		}

		internal static object Call(Component target, string method, object[] args)
		{
			return World.Call(target, method, args, false);
		}
	}
}
