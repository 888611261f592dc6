// The host's part, which Unity plays in the game: it builds each screen's objects as its scene would
// (plain named placeholders for textures, clips and materials), calls Start on each behaviour, and
// runs frames (Update, then OnGUI) on commands typed one a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps one screen loaded at a time. Load swaps in that screen's behaviours, and each click or key
/// command runs one frame over them.
/// </summary>
public class Game
{
	/// <summary>
	/// Team indexes 0 to 9 as the scripts save them; flag and kit textures are named from these, so
	/// index 9 gives "Uruguay flag".
	/// </summary>
	static readonly string[] teamNames = { "Argentina", "Brazil", "England", "France", "Germany", "Italy", "Netherlands", "Portugal", "Spain", "Uruguay" };
	/// <summary>
	/// Entry i names the Color at paints[i]; Paint reports that name when a body's colour equals it
	/// exactly.
	/// </summary>
	static readonly string[] paintNames = { "blue", "chocolate", "cyan", "green", "magenta", "orange", "pink", "red", "yellow" };
	static readonly Color[] paints = { new Color(0, 0, 1), new Color(0.48f, 0.25f, 0), new Color(0, 1, 1), new Color(0, 1, 0), new Color(1, 0, 1), new Color(1, 0.5f, 0), new Color(1, 0.75f, 0.8f), new Color(1, 0, 0), new Color(1, 0.92f, 0.016f) };
	/// <summary>
	/// Label prefixes for the bracket's four slots, in the order its arrays are indexed.
	/// </summary>
	static readonly string[] stages = { "group 1", "group 2", "semifinal", "final" };

	/// <summary>
	/// The loaded screen's behaviours by the names that "send" takes.
	/// </summary>
	public readonly Dictionary<string, MonoBehaviour> behaviours = new Dictionary<string, MonoBehaviour>();
	/// <summary>
	/// Labelled objects for the show command, in the order the screen's builder recorded them;
	/// emptied on each successful load.
	/// </summary>
	readonly List<KeyValuePair<string, object>> shown = new List<KeyValuePair<string, object>>();
	/// <summary>
	/// Builders by the name load takes; each fills behaviours with newly made objects.
	/// </summary>
	readonly Dictionary<string, Action> screens;
	/// <summary>
	/// Replaced only by Showroom, so these paints stay in place after another screen loads, and
	/// Paint searches them there too.
	/// </summary>
	Material[] colors = new Material[0];

	public Game()
	{
		screens = new Dictionary<string, Action> { ["showroom"] = Showroom, ["teams"] = TeamPicker, ["music"] = Music, ["bracket"] = Bracket };
	}

	public static void Main()
	{
		var game = new Game();
		string line;
		// Run catches any failed command, so the loop goes on to the next line until input ends.
		while ((line = Console.ReadLine()) != null)
			game.Run(line);
	}

	public void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// The command word joined with its word count picks the case, so "click 640 40"
			// becomes click3. A known command with the wrong number of words falls through to
			// unknown command.
			switch (words.Length == 0 ? "" : words[0] + words.Length)
			{
				case "":
					break;
				case "load2":
					Load(words[1]);
					break;
				case "click3":
					// Invariant culture makes "640.5" parse the same in every locale; a bad number
					// throws into the catch below.
					Input.click = (float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					Frame();
					break;
				case "key2":
					Input.keyDown = Enum.Parse<KeyCode>(words[1]);
					Frame();
					break;
				case "send3":
					// Only a public parameterless method is found. An unknown behaviour name or
					// method prints one line instead of throwing.
					var method = behaviours.ContainsKey(words[1]) ? behaviours[words[1]].GetType().GetMethod(words[2], Type.EmptyTypes) : null;
					if (method == null)
						Console.WriteLine("no method " + words[2] + " on " + words[1] + " here");
					else
						method.Invoke(behaviours[words[1]], null);
					break;
				case "set3":
					// A whole-number value is saved as an int, anything else as a string: "set
					// car0 3" stores 3, "set MusicOn True" the text True.
					if (int.TryParse(words[2], out int number))
						PlayerPrefs.SetInt(words[1], number);
					else
						PlayerPrefs.SetString(words[1], words[2]);
					break;
				case "show1":
					foreach (var item in shown)
						Console.WriteLine(item.Key + ": " + Describe(item.Value));
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e)
		{
			// Reflection wraps an exception thrown by a behaviour in TargetInvocationException, so
			// its inner exception carries the useful message.
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
		finally
		{
			// Cleared after every command, even a failed one, so an unused click or key does not
			// reach a later frame.
			Input.click = null;
			Input.keyDown = KeyCode.None;
		}
	}

	void Load(string screen)
	{
		// An unknown name leaves the current screen loaded.
		if (!screens.ContainsKey(screen))
		{
			Console.WriteLine("no screen named " + screen);
			return;
		}
		// Emptied before the builder runs, so the previous screen's behaviours get no further
		// Start or frames.
		behaviours.Clear();
		shown.Clear();
		screens[screen]();
		// Start runs only once the builder has made every object, so a behaviour can use objects
		// it shares with others on the screen.
		foreach (var behaviour in behaviours.Values)
			Call(behaviour, "Start");
	}

	void Frame()
	{
		// Every Update finishes before any OnGUI, so drawing sees this frame's changes. A button
		// that consumes the click hides it from later buttons.
		foreach (var behaviour in behaviours.Values)
			Call(behaviour, "Update");
		foreach (var behaviour in behaviours.Values)
			Call(behaviour, "OnGUI");
	}

	/// <summary>
	/// GetMethod(string) finds public methods only, so a behaviour without a public method of that
	/// name is skipped.
	/// </summary>
	static void Call(MonoBehaviour behaviour, string method) => behaviour.GetType().GetMethod(method)?.Invoke(behaviour, null);

	string Describe(object thing)
	{
		// Every object the builders record is a GameObject, GUITexture, GUIText or AudioSource, so
		// the default case is an AudioSource.
		switch (thing)
		{
			case GameObject body:
				return (body.active ? "shown" : "hidden") + (body.renderer == null ? "" : ", " + Paint(body.renderer.material));
			case GUITexture texture:
				return (texture.active ? "shown, " : "hidden, ") + texture.texture;
			case GUIText text:
				return "\"" + text.text + "\"";
			default:
				var source = (AudioSource)thing;
				return (source.isPlaying ? "playing" : "stopped") + (source.mute ? ", muted" : "");
		}
	}

	string Paint(Material material)
	{
		// A texture wins over colour, so the goalkeeper reports its kit's name, such as "Argentina
		// kit".
		if (material.mainTexture != null)
			return material.mainTexture.name;
		// Color is a struct, so Equals compares r, g, b and a. A new Material's colour is all
		// zeros with alpha 0 and matches no paint, since each paint has alpha 1.
		var paint = Array.Find(colors, color => color.color.Equals(material.color));
		return paint == null ? "unpainted" : paint.name;
	}

	T Show<T>(string label, T thing)
	{
		// Returns the object so the recording can sit inline in an initializer.
		shown.Add(new KeyValuePair<string, object>(label, thing));
		return thing;
	}

	static T[] Each<T>(int count, Func<int, T> make)
	{
		var items = new T[count];
		for (int i = 0; i < count; i++)
			items[i] = make(i);
		return items;
	}

	static Texture2D Art(string name) => new Texture2D { name = name };

	static GameObject Painted(string name) => new GameObject { name = name, renderer = new Renderer { material = new Material() } };

	void Showroom()
	{
		// Built first because the behaviour's colors field and Paint share this array.
		colors = Each(9, i => new Material { name = paintNames[i], color = paints[i] });
		// Swatch i goes with paint i, so the fields below take the swatches in paintNames order.
		var swatches = Each(9, i => Art(paintNames[i] + " swatch"));
		// The scene's music source plays on awake; the showroom only mutes it.
		var music = new AudioSource { name = "music" };
		music.Play();
		behaviours["showroom"] = new CarSelectionGUI
		{
			blueTexture = swatches[0], choclateTexture = swatches[1], cyanTexture = swatches[2], greenTexture = swatches[3], magendaTexture = swatches[4],
			OrangeTexture = swatches[5], pinkTexture = swatches[6], redTexture = swatches[7], yellowTexture = swatches[8],
			colorBarTexture = Art("colour bar"), selectTexture = Art("highlight frame"), carParameters = Each(4, i => Art("car" + i + " parameters")),
			backTexture = new GUIStyle(), continueTexture = new GUIStyle(), rightTexture = new GUIStyle(), leftTexture = new GUIStyle(),
			colors = colors,
			cars = Each(4, i => Show("car" + i, new GameObject { name = "car" + i, active = false })),
			body = Each(4, i => Show("car" + i + " body", Painted("car" + i + " body"))),
			buttonSound = new AudioClip { name = "button" },
			musicSource = Show("music", music),
			soundSource = Show("sound", new AudioSource { name = "sound" })
		};
	}

	void TeamPicker()
	{
		var flags = Each(10, i => Art(teamNames[i] + " flag"));
		var kits = Each(10, i => Art(teamNames[i] + " kit"));
		// Both buttons share the flag, team name, goalkeeper and sound source, so a step by either
		// shows on the same objects.
		var flag = Show("flag", new GUITexture { name = "flag" });
		var teamName = Show("team name", new GUIText { name = "team name" });
		var goalkeeper = Show("goalkeeper", Painted("goalkeeper"));
		var click = new AudioClip { name = "click" };
		var sound = new AudioSource { name = "sound" };
		// Makes two behaviours, next and back, which differ only in their button textures and
		// Btn_Status.
		foreach (var name in new[] { "next", "back" })
		{
			var normal = Art(name + " button");
			behaviours[name] = new FlagSelector
			{
				btn_GUI = Show(name + " button", new GUITexture { name = name + " button", texture = normal }),
				normal_texture = normal, selector_texture = Art(name + " button lit"),
				flag_GUI = flag, flag_texture = flags, flag_text = teamName, flag_name = teamNames,
				Btn_Status = name == "next" ? btn_Status.Next : btn_Status.Back,
				Goalkeeper = goalkeeper, uniform_Texture = kits, click_btnsSound = click, audio = sound
			};
		}
	}

	void Music()
	{
		// The source is not started here; the behaviour decides from the saved prefs.
		behaviours["music"] = new MusicController { audio = Show("music", new AudioSource { name = "music" }) };
	}

	void Bracket()
	{
		var flags = Each(10, i => Art(teamNames[i] + " flag"));
		behaviours["bracket"] = new matchwith1
		{
			frame = Each(4, i => Show(stages[i] + " frame", new GameObject { active = false })),
			checkBox = Each(4, i => Show(stages[i] + " check box", new GameObject { active = false })),
			playerflages_guitexture = Each(4, i => Show(stages[i] + " player flag", new GUITexture())),
			player_team_text = Each(4, i => Show(stages[i] + " player", new GUIText())),
			oppontflages_guitexture = Each(4, i => Show(stages[i] + " opponent flag", new GUITexture())),
			oppont_team_text = Each(4, i => Show(stages[i] + " opponent", new GUIText())),
			Status_winer = Each(4, i => Show(stages[i] + " result", new GUIText())),
			flages_texture2d = flags, teams_name = teamNames, winner_team_name = new string[4]
		};
	}
}
