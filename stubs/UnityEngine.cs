// Stand-in for the Unity engine (UnityEngine), which this machine lacks. It holds only the members
// that the game's scripts call, plus what the host in example/ needs to hand in a click or a key,
// clear PlayerPrefs and set a string. Where Unity would show or play something, it writes one
// plain line to standard output instead; Debug.Log goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() => name;
	}

	public class MonoBehaviour : Object
	{
		public AudioSource audio;
	}

	public class GameObject : Object
	{
		public bool active = true;
		public Renderer renderer;
	}

	public class Renderer
	{
		public Material material;
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
	}

	public class GUITexture : Object
	{
		public bool active = true;
		public Texture texture;
	}

	public class GUIText : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Object
	{
		public bool mute;
		public bool isPlaying;

		public void Play()
		{
			if (!isPlaying)
				Console.WriteLine("plays: " + name);
			isPlaying = true;
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("stops: " + name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute)
				Console.WriteLine("sound: " + clip);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out object value) && value is int ? (int)value : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string ? (string)value : "";
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) => Console.WriteLine("draw " + image + " at " + position);

		/// <summary>
		/// True when this frame's click falls inside the rect; the click is then used up.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var click = Input.click;
			if (click == null || click.Value.x < position.x || click.Value.x >= position.x + position.width || click.Value.y < position.y || click.Value.y >= position.y + position.height)
				return false;
			Input.click = null;
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static void LoadLevelAsync(int index) => Console.WriteLine("loading level " + index);
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>
		/// Handed in by the host for one frame: the key that went down, and the click's GUI point
		/// (origin top left).
		/// </summary>
		public static KeyCode keyDown;
		public static (float x, float y)? click;

		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public static class Random
	{
		static readonly System.Random draw = new System.Random();

		/// <summary>
		/// The upper bound is excluded, as for Unity's int overload.
		/// </summary>
		public static int Range(int min, int max) => draw.Next(min, max);
	}
}
