/*
 * Walks the menus, settings toggles, store panel, frame counter, title effects and the progress
 * file through Play's commands. Each test checks the resulting scenes, sprites, PlayerPrefs and
 * Control's fields. The settings and progress tests relaunch the game to prove their values
 * survive a restart. The two save-file tests work on playerInfo.dat under the data folder: one
 * writes real progress, the other a file that holds another type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenusOpenAndBackLeadsHome()
	{
		Assert.Contains("sound: Button_Start", Run("tap Button_Start"));
		Assert.Equal("TrackSelection", Scene);
		Run("tap Button_Back");
		Assert.Equal("MainMenu", Scene);
		foreach (string menu in new[] { "Settings", "Credits", "Stats" })
		{
			Run("tap Button_" + menu);
			Assert.Equal(menu, Scene);
			Run("tap Button_Back");
			Assert.Equal("MainMenu", Scene);
		}
		Run("tap Button_Garage");
		Assert.Equal("Garage", Scene);
		Run("tap Button_Back");
		// Back from the garage leads to TrackSelection, not to the main menu.
		Assert.Equal("TrackSelection", Scene);

		PlayerPrefs.SetInt("SFX", 0);
		// With SFX set to 0, no button sound is reported.
		Assert.DoesNotContain("sound:", Run("tap Button_Back", "tap Button_Stats"));
		Assert.Equal("Stats", Scene);
	}

	[Fact]
	public void TrackButtonsLoadTheirTracks()
	{
		for (int track = 1; track <= 3; track++)
		{
			Run("tap Button_Start", "tap Button_Track_" + track);
			Assert.Equal("Track_" + track, Scene);
			// Back on a track pauses the run, and Home then leaves it for the menus.
			Run("tap Button_Back", "tap Button_Home");
		}
	}

	/// <summary>
	/// Reads the sprite name of a setting's toggle button, found by its path under Panel_Settings.
	/// </summary>
	static string Sprite(string toggle) { return Find("Panel_Settings").transform.Find(toggle + "/Button_Toggle").GetComponent<UnityEngine.UI.Image>().sprite.name; }

	[Fact]
	public void SettingsToggleAndAreKept()
	{
		string[] toggles = { "Text_Music", "Text_SoundEffects", "Text_SmokeAndTrails", "Text_EnemyCars" };
		string[] keys = { "Music", "SFX", "SmokeAndTrails", "EnemyCars" };
		Run("tap Button_Settings");
		// Music, sound effects and smoke start on; enemy cars start off.
		Assert.Equal(new[] { "Button_On", "Button_On", "Button_On", "Button_Off" }, toggles.Select(Sprite));
		foreach (string toggle in toggles) Run("tap " + toggle + "/Button_Toggle");
		string[] flipped = { "Button_Off", "Button_Off", "Button_Off", "Button_On" };
		Assert.Equal(flipped, toggles.Select(Sprite));
		// A default of -1 proves each key was written, not merely read back as missing.
		Assert.Equal(new[] { 0, 0, 0, 1 }, keys.Select(k => PlayerPrefs.GetInt(k, -1)));

		Run("tap Button_Back", "tap Button_Settings");
		Assert.Equal(flipped, toggles.Select(Sprite));
		Relaunch();
		Run("tap Button_Settings");
		Assert.Equal(flipped, toggles.Select(Sprite));
	}

	[Fact]
	public void StorePanelOpensAndCloses()
	{
		Assert.Null(Find("Panel_Store"));
		// Opening the store sends an OpenedStore analytics event.
		Assert.Contains("analytics: OpenedStore", Run("tap Button_Store"));
		Assert.NotNull(Find("Panel_Store"));
		Run("tap Button_Close");
		Assert.Null(Find("Panel_Store"));
	}

	[Fact]
	public void FpsCounterShowsFrameRate()
	{
		Drive(2);
		Assert.Equal("50", Text("Text_FPS"));
	}

	[Fact]
	public void TitleGetsGradientAndOutline()
	{
		string mesh = Run("mesh Text_Title");
		int quads = Text("Text_Title").Length;
		// Each character is one quad, which the vertex stream expands to six vertices, and the
		// effects leave nine copies: a five-letter title gives 9 × 6 × 5 = 270.
		Assert.Contains("mesh Text_Title: " + 9 * 6 * quads + " vertices", mesh);
		// The first five space-separated words are skipped to reach the colour list.
		string[] colours = mesh.Trim().Split(' ').Skip(5).ToArray();
		// Eight shadow copies in the effect colour, then the original blended black to white upward.
		Assert.All(colours.Take(8 * 6 * quads), c => Assert.Equal("0,0,0,128", c));
		// Text adds corners bottom-left, top-left, top-right, bottom-right, and the indices
		// 0,1,2,2,3,0 order them bottom, top, top, top, bottom, bottom, hence black, white, white,
		// white, black, black.
		Assert.Equal(new[] { "0,0,0,255", "255,255,255,255", "255,255,255,255", "255,255,255,255", "0,0,0,255", "0,0,0,255" }, colours.Skip(8 * 6 * quads).Take(6));
	}

	[Fact]
	public void ProgressFileIsWrittenAndReadBack()
	{
		Assert.Equal(1, Control.levelsUnlocked);
		Assert.Equal(new List<int> { 1 }, Control.carsUnlocked);
		// Every whole-number field of the file gets its own value.
		string[] fields = { "coins", "trackCoins", "gems", "bestTrack1", "distTrack1", "distTrack2", "distTrack3", "removeAds", "levelsUnlocked", "totalDistance", "totalCrashes", "carsWasted", "totalCoins" };
		// Field i gets 10 + i, so coins gets 10 and totalCoins 22, and any two fields swapped on
		// loading would show.
		for (int i = 0; i < fields.Length; i++) typeof(GameControl).GetField(fields[i]).SetValue(Control, 10 + i);
		Control.carsUnlocked.Add(5);
		Control.shadowPosTrack1.Add(new Vector3(1, 2, 3));
		Control.shadowRotTrack1.Add(new Vector3(0, 90, 0));
		Control.adTimeSpan = new System.TimeSpan(1, 2, 3);
		Control.LocalSave();
		Assert.True(File.Exists(Path.Combine(data, "playerInfo.dat")));

		Relaunch();
		// Another scene's GameControl leaves the loaded one alone.
		Run("tap Button_Start");
		Assert.Equal(fields.Select((f, i) => (object)(10 + i)), fields.Select(f => typeof(GameControl).GetField(f).GetValue(Control)));
		Assert.Equal(new List<int> { 1, 5 }, Control.carsUnlocked);
		Assert.Equal(2f, Control.shadowPosTrack1[0].y);
		Assert.Equal(90f, Control.shadowRotTrack1[0].y);
		Assert.Equal(new System.TimeSpan(1, 2, 3), Control.adTimeSpan);
		// Version reads 2 after loading.
		Assert.Equal(2, Control.version);
	}

	[Fact]
	public void SaveFileNamingAnotherTypeIsRefused()
	{
		using (FileStream file = File.Create(Path.Combine(data, "playerInfo.dat")))
			new BinaryFormatter().Serialize(file, new List<string> { "not progress" });
		Relaunch();
		// Loading it logs exactly one SerializationException, and coins keep their default of 0;
		// the error is then cleared.
		Assert.IsType<SerializationException>(Assert.Single(Engine.errors));
		Assert.Equal(0, Control.coins);
		Engine.errors.Clear();
	}
}
