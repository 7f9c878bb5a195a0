// Stand-in for UnityEngine (Unity 4): Application, Screen, Time, PlayerPrefs (in memory), Resources,
// QualitySettings, WWW (a real HTTP GET) and Ping (compiles; nothing starts it).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Always false here, even when the host supplies a page URL; in Unity it is true when the
		/// game runs in the web player.
		/// </summary>
		public static bool isWebPlayer { get { return false; } }

		public static string absoluteURL { get { return World.pageUrl; } }

		public static int targetFrameRate { get; set; }

		// Both take effect at the end of the frame (at once outside a frame).
		public static void LoadLevel(string name)
		{
			World.LoadLevel(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			World.LoadLevel(name, true);
		}

		public static void Quit()
		{
			World.quitRequested = true;
		}

		// Handed to the page; nobody answers when the host set no page.
		public static void ExternalCall(string functionName, params object[] args)
		{
			if (World.pageCall != null)
			{
				World.pageCall(functionName, args);
			}
		}

		public static void ExternalEval(string script)
		{
			if (World.pageEval != null)
			{
				World.pageEval(script);
			}
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public sealed class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }
		public static bool showCursor { get; set; }
		public static bool lockCursor { get; set; }

		static Screen()
		{
			width = 1280;
			height = 720;
			showCursor = true;
		}

		public static Resolution currentResolution { get { return Res(1920, 1080); } }

		public static Resolution[] resolutions
		{
			get { return new Resolution[] { Res(800, 600), Res(1024, 768), Res(1280, 720), Res(1600, 900), Res(1920, 1080) }; }
		}

		static Resolution Res(int w, int h)
		{
			Resolution r = new Resolution();
			r.width = w;
			r.height = h;
			return r;
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public sealed class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Fixed at 1 with no setter, so scripts here cannot pause or slow time; Unity lets them
		/// assign Time.timeScale.
		/// </summary>
		public static float timeScale { get { return 1f; } }
	}

	public sealed class QualitySettings : Object
	{
		public static int maxQueuedFrames { get; set; }
	}

	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}
	}

	public sealed class Resources
	{
		// The prefab the host registered under that name, built once; it is not in the scene.
		public static Object Load(string path)
		{
			return World.Prefab(path);
		}
	}

	public sealed class WWW
	{
		static HttpClient client = new HttpClient();

		Task<string> request;

		public WWW(string url)
		{
			request = client.GetStringAsync(url);
		}

		public bool isDone { get { return request.IsCompleted; } }

		public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }

		public string error
		{
			get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; }
		}
	}

	public sealed class Ping
	{
		public Ping(string address)
		{
		}

		/// <summary>
		/// Done at once with time -1, unlike Unity, where isDone stays false until a reply arrives
		/// and time then holds the round trip in ms.
		/// </summary>
		public bool isDone { get { return true; } }

		public int time { get { return -1; } }
	}
}
