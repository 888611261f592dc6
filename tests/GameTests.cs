/*
 * Drives a Game with the same command lines standard input would carry and checks the saved
 * PlayerPrefs, the screen's objects and the printed lines. The constructor empties PlayerPrefs and
 * points the console at a fresh StringWriter, so every test starts with nothing saved. Run returns
 * only what its own lines printed. Screens are loaded after "set" lines because their Start reads
 * the prefs once, at load.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in PlayerPrefs and statics, and the stand-in writes to the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own Game with no screen
	/// loaded.
	/// </summary>
	readonly Game game = new Game();
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	string Run(params string[] lines)
	{
		// Emptied first so the returned text holds only this call's lines, not earlier setup
		// output.
		output.GetStringBuilder().Clear();
		foreach (var line in lines)
			game.Run(line);
		return output.ToString();
	}

	/// <summary>
	/// Throws if no behaviour of that name is loaded or it is of another type.
	/// </summary>
	T Screen<T>(string name) where T : MonoBehaviour => (T)game.behaviours[name];

	[Fact]
	public void ShowroomOpensOnSavedCarInSavedPaints()
	{
		// "True" is not a whole number, so MusicOn is saved as a string. Cars 1 and 3 have no
		// saved paint and read 0, blue, which gives the expected 3, 0, 5, 0.
		Run("set selectedCar 2", "set car0 3", "set car2 5", "set MusicOn True", "load showroom");
		var showroom = Screen<CarSelectionGUI>("showroom");
		Assert.Equal(new[] { false, false, true, false }, showroom.cars.Select(car => car.active));
		Assert.Equal(new[] { 3, 0, 5, 0 }.Select(n => showroom.colors[n].color), showroom.body.Select(body => body.renderer.material.color));
		Assert.False(showroom.musicSource.mute);
		Assert.True(showroom.soundSource.mute);
	}

	[Fact]
	public void SwatchPaintsShownCarAndMovesHighlight()
	{
		// The click at 640, 40 picks paint 4, magenta, for the shown car 1 only; car 0 keeps blue.
		// SoundOn lets the button sound print.
		Run("set selectedCar 1", "set SoundOn True", "load showroom");
		var seen = Run("click 640 40");
		var showroom = Screen<CarSelectionGUI>("showroom");
		Assert.Equal(showroom.colors[4].color, showroom.body[1].renderer.material.color);
		Assert.Equal(showroom.colors[0].color, showroom.body[0].renderer.material.color);
		Assert.Equal(4, PlayerPrefs.GetInt("car1"));
		Assert.Equal(4, PlayerPrefs.GetInt("selectedColor"));
		Assert.Contains("draw highlight frame at (576, 6,", seen);
		Assert.Contains("sound: button", seen);
	}

	[Fact]
	public void ArrowsCycleCarsWithTheirPaintAndPanel()
	{
		// car3's paint is saved after the load and still shows, since it is read when the car is
		// switched to.
		Run("load showroom", "set car3 7");
		var showroom = Screen<CarSelectionGUI>("showroom");
		// From car 0 a click at x 1150 wraps back to car 3; the clicks at x 100 then step forward,
		// 3 to 0, then 0 to 1.
		var seen = Run("click 1150 440");
		Assert.Equal(3, PlayerPrefs.GetInt("selectedCar"));
		Assert.Equal(new[] { false, false, false, true }, showroom.cars.Select(car => car.active));
		Assert.Equal(showroom.colors[7].color, showroom.body[3].renderer.material.color);
		Assert.Contains("draw car3 parameters", seen);
		Run("click 100 440");
		Assert.Equal(0, PlayerPrefs.GetInt("selectedCar"));
		Run("click 100 440");
		Assert.Equal(new[] { false, true, false, false }, showroom.cars.Select(car => car.active));
	}

	[Fact]
	public void BackContinueAndEscapeLeaveTheShowroom()
	{
		Run("load showroom");
		// Back goes to level 0; both continue and Escape go to level 2.
		var seen = Run("click 100 600", "click 1100 600", "key Escape");
		Assert.Equal(new[] { "loading level 0", "loading level 2", "loading level 2" }, seen.Split('\n').Where(line => line.StartsWith("loading")));
	}

	[Fact]
	public void TeamButtonsStepThroughTenTeamsWithWrap()
	{
		// Team 9 is Uruguay. Next wraps it to 0, Argentina, and back twice goes 0 to 9 to 8,
		// Spain. Both buttons share the team text, so it is read from next.
		Run("set playerteam 9", "load teams");
		var next = Screen<FlagSelector>("next");
		Assert.Equal("Uruguay", next.flag_text.text);
		Run("send next OnMouseUp");
		Assert.Equal(0, PlayerPrefs.GetInt("playerteam"));
		Assert.Equal("Argentina flag", next.flag_GUI.texture.name);
		Assert.Equal("Argentina kit", next.Goalkeeper.renderer.material.mainTexture.name);
		Assert.Equal("Argentina", next.flag_text.text);
		Run("send back OnMouseUp", "send back OnMouseUp");
		Assert.Equal(8, PlayerPrefs.GetInt("playerteam"));
		Assert.Equal("Spain", next.flag_text.text);
	}

	[Fact]
	public void HoverLightsButtonAndClicksOnlyWhenSoundIsOne()
	{
		// No sound value is saved, so it reads 0 and hovering stays silent until sound is 1. The
		// button's texture swaps to its lit form on enter and back on exit.
		Run("load teams");
		var back = Screen<FlagSelector>("back");
		Assert.DoesNotContain("sound:", Run("send back OnMouseEnter"));
		Assert.Same(back.selector_texture, back.btn_GUI.texture);
		Run("send back OnMouseExit");
		Assert.Same(back.normal_texture, back.btn_GUI.texture);
		Assert.Contains("sound: click", Run("set sound 1", "send back OnMouseEnter"));
	}

	[Fact]
	public void MusicPlaysOnFirstLaunch()
	{
		// With nothing saved, loading saves 1 for sound and for Music and starts playing.
		Run("load music");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(Screen<MusicController>("music").audio.isPlaying);
	}

	[Fact]
	public void MusicFollowsTheSavedSetting()
	{
		// The saved sound value keeps this from counting as a first launch. The asserted outcomes
		// come from the saved Music value together with the order of the calls.
		Run("set sound 1", "set Music 0", "load music");
		var music = Screen<MusicController>("music").audio;
		Assert.False(music.isPlaying);
		Run("set Music 1", "send music music_off");
		Assert.False(music.isPlaying);
		Run("send music music_on", "send music music_off");
		Assert.True(music.isPlaying);
		Run("set Music 0", "send music music_on");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void FirstVisitDrawsFourOtherOpponentsAndLaterVisitsKeepThem()
	{
		string[] keys = { "oponent__group1", "oponent__group2", "oponent__semifinal", "oponent__final" };
		// The draw is random, so it is repeated 30 times. Each round clears the prefs and then
		// checks four distinct teams in 0 to 9, none of them the player's team 3.
		for (int draw = 0; draw < 30; draw++)
		{
			PlayerPrefs.DeleteAll();
			Run("set playerteam 3", "set status_tounament 1", "load bracket");
			var opponents = keys.Select(key => PlayerPrefs.GetInt(key)).ToArray();
			Assert.Equal(4, opponents.Distinct().Count());
			Assert.All(opponents, team => Assert.InRange(team, 0, 9));
			Assert.DoesNotContain(3, opponents);
			// A second load keeps the drawn opponents and puts playerteam back to 3, although 5
			// was saved.
			Run("set playerteam 5", "load bracket");
			Assert.Equal(opponents, keys.Select(key => PlayerPrefs.GetInt(key)));
			Assert.Equal(3, PlayerPrefs.GetInt("playerteam"));
		}
	}

	void Drawn(int stage)
	{
		// Player team 1 is Brazil; the opponents are teams 2 to 5, England to Italy. A saved win
		// value of 1 reads as the player's win and 2 as the opponent's.
		Run("set team_selected 1", "set player_tournament 1", "set oponent__group1 2", "set oponent__group2 3", "set oponent__semifinal 4", "set oponent__final 5",
			"set player_win0 1", "set player_win1 2", "set status_tounament " + stage, "load bracket");
	}

	[Fact]
	public void BracketMarksStageAndShowsFinishedResults()
	{
		// At stage 4 the third result has no saved win value; it reads 0 and shows WithDraw. Only
		// the final's frame is shown, and its opponent is team 5, Italy.
		Drawn(4);
		var bracket = Screen<matchwith1>("bracket");
		Assert.Equal(new[] { "Brazil Win", "France Win", "WithDraw", "" }, bracket.Status_winer.Select(text => text.text));
		Assert.Equal(new[] { false, false, false, true }, bracket.frame.Select(frame => frame.active));
		Assert.All(bracket.oppontflages_guitexture, flag => Assert.True(flag.active));
		Assert.Equal("Italy flag", bracket.oppontflages_guitexture[3].texture.name);
	}

	[Fact]
	public void BracketHidesLaterOpponentsAndResults()
	{
		// At stage 2 only the first result is shown. The frame marks slot 1, and the check boxes
		// and opponents show for the first two slots only.
		Drawn(2);
		var bracket = Screen<matchwith1>("bracket");
		Assert.Equal(new[] { "Brazil Win", "", "", "" }, bracket.Status_winer.Select(text => text.text));
		Assert.Equal(new[] { false, true, false, false }, bracket.frame.Select(frame => frame.active));
		Assert.Equal(new[] { true, true, false, false }, bracket.checkBox.Select(box => box.active));
		Assert.Equal(new[] { true, true, false, false }, bracket.oppontflages_guitexture.Select(flag => flag.active));
		Assert.Equal(new[] { "England", "France", "", "" }, bracket.oppont_team_text.Select(text => text.text));
	}

	[Fact]
	public void WrongCommandsSayOneLineAndTheRunGoesOn()
	{
		// Four lines are expected. Loading the bracket with nothing saved prints an error, "fly
		// away" is unknown and garage is no screen. The failed load leaves no music behaviour, so
		// send reports no method. The last load still works.
		var seen = Run("load bracket", "fly away", "load garage", "send music music_on", "load music");
		Assert.Equal(4, seen.Split('\n').Count(line => line.StartsWith("error:") || line.StartsWith("unknown") || line.StartsWith("no ")));
		Assert.True(Screen<MusicController>("music").audio.isPlaying);
	}
}
