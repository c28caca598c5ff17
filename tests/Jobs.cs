using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs, Menu.isQuit and the stand-in's input are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the player's scenes and the stand-in's taps and keys, from no saved settings.
public class Jobs
{
	private readonly StringWriter output = new StringWriter();

	public Jobs()
	{
		PlayerPrefs.DeleteAll();
		Menu.isQuit = false;
		// Frame returns null while quitAsked is true, so a value left over from an earlier test
		// would end every frame. levelAsked needs no reset because Program.Load clears it.
		Application.quitAsked = false;
		Console.SetOut(output);
	}

	// What was printed since the last call.
	private string Printed()
	{
		var printed = output.ToString();
		// Emptying the builder means the next call returns only newer text.
		output.GetStringBuilder().Clear();
		return printed;
	}

	[Fact]
	public void MenuStartTurnsUnsetSettingsOnAndPlaysTheMusicUnlessItIsOff()
	{
		Program.Load(0);
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		// Fill names each placeholder after its field, including the inherited
		// MonoBehaviour.audio, so "audio" is the menu's own source.
		Assert.Contains("audio plays", Printed());
		PlayerPrefs.SetString("MusicOn", "False");
		Program.Load(0);
		var printed = Printed();
		Assert.Contains("audio stops", printed);
		Assert.DoesNotContain("audio plays", printed);
	}

	[Fact]
	public void MusicButtonTurnsTheMusicOffAndOn()
	{
		var menu = Program.Load(0);
		// The tap lands on whichever button's rectangle holds (1100, 570) on the 1280x720 screen.
		Program.Frame(menu, "click 1100 570");
		Assert.Contains("MusicOn=False", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Contains("audio stops", Printed());
		Program.Frame(menu, "click 1100 570");
		var printed = Printed();
		// Button prints the style's name before its text, so this checks which style the music
		// button uses now that the music is off.
		Assert.Contains("button musicOffText", printed);
		Assert.Contains("audio plays", printed);
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
	}

	[Fact]
	public void SoundButtonTurnsTheClickSoundOffAndOn()
	{
		var menu = Program.Load(0);
		Program.Frame(menu, "click 900 570");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		// Discards the toggle's output so the next check sees only the 200, 420 frame.
		Printed();
		Program.Frame(menu, "click 200 420");
		Assert.DoesNotContain("buttonClick", Printed());
		Program.Frame(menu, "click 900 570");
		Program.Frame(menu, "click 200 420");
		Assert.Contains("audio plays buttonClick once", Printed());
	}

	[Fact]
	public void PlayButtonLoadsCarSelection()
	{
		// The scene asks for "Car Selection" by name, which Load's switch maps to CarSelectionGUI.
		Assert.IsType<CarSelectionGUI>(Program.Frame(Program.Load(0), "click 1000 430"));
		var printed = Printed();
		Assert.Contains("audio plays buttonClick once", printed);
		Assert.Contains("activity indicator Large started", printed);
		Assert.Contains("load level Car Selection", printed);
	}

	[Fact]
	public void MoreAppsAndShareOpenTheStore()
	{
		var menu = Program.Load(0);
		foreach (var tap in new[] { "click 200 420", "click 200 570" })
		{
			Printed();
			Program.Frame(menu, tap);
			var printed = Printed();
			Assert.Contains("audio plays buttonClick once", printed);
			Assert.Contains("open https://play.google.com/store/", printed);
		}
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogWhereNoClosesItAndQuitEndsTheRun()
	{
		var menu = Program.Load(0);
		Program.Frame(menu, "key Escape");
		Assert.Contains("draw bgQuit", Printed());
		Program.Frame(menu, "key Escape");
		Assert.False(Menu.isQuit);
		Program.Frame(menu, "key Escape");
		// Escape opened, closed and reopened the dialog; this tap is expected to hit its "No"
		// button.
		Program.Frame(menu, "click 800 480");
		Assert.False(Menu.isQuit);
		Program.Frame(menu, "key Escape");
		Assert.Null(Program.Frame(menu, "click 400 480"));
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void CarSelectionStartShowsTheSavedCarInItsColoursAndMutesUnlessTrue()
	{
		PlayerPrefs.SetInt("selectedCar", 2);
		for (var car = 0; car < 4; car++)
			PlayerPrefs.SetInt("car" + car, car + 5);
		PlayerPrefs.SetString("MusicOn", "True");
		// Lower-case "true" is expected to leave the sound muted, so only the exact string "True"
		// counts as on.
		PlayerPrefs.SetString("SoundOn", "true");
		// Saved colours 5 to 8 stay inside the nine materials CarSelectionScene makes.
		var scene = (CarSelectionGUI)Program.Load(1);
		Assert.True(scene.cars[2].active);
		Assert.False(scene.cars[0].active);
		for (var car = 0; car < 4; car++)
			Assert.Equal(scene.colors[car + 5].color, scene.body[car].renderer.material.color);
		Assert.False(scene.musicSource.mute);
		Assert.True(scene.soundSource.mute);
	}

	[Fact]
	public void SwatchRecoloursTheShownCarAndMovesTheMarker()
	{
		PlayerPrefs.SetInt("selectedCar", 1);
		var scene = (CarSelectionGUI)Program.Load(1);
		Printed();
		Program.Frame(scene, "click 1050 40");
		Assert.Equal(scene.colors[7].color, scene.body[1].renderer.material.color);
		Assert.Equal(7, PlayerPrefs.GetInt("car1"));
		Assert.Equal(7, PlayerPrefs.GetInt("selectedColor"));
		var printed = Printed();
		Assert.Contains("soundSource plays buttonSound once", printed);
		Assert.Contains("draw selectTexture at (998, 6)", printed);
	}

	[Fact]
	public void ArrowsStepThroughTheFourCarsAndWrap()
	{
		PlayerPrefs.SetInt("selectedCar", 3);
		PlayerPrefs.SetInt("car3", 4);
		var scene = (CarSelectionGUI)Program.Load(1);
		// The 100 tap steps 3→0→1, wrapping past 3; the 1150 tap steps 1→0→3, wrapping below 0.
		foreach (var (tap, car) in new[] { ("click 100 440", 0), ("click 100 440", 1), ("click 1150 440", 0), ("click 1150 440", 3) })
		{
			Printed();
			Program.Frame(scene, tap);
			Assert.Equal(car, PlayerPrefs.GetInt("selectedCar"));
			Assert.Single(scene.cars, shown => shown.active);
			Assert.True(scene.cars[car].active);
			Assert.Contains("draw carParameters" + car, Printed());
		}
		// Car 3's saved colour 4 is still on its body after the steps.
		Assert.Equal(scene.colors[4].color, scene.body[3].renderer.material.color);
	}

	[Fact]
	public void BackOrEscapeReturnToTheMenuAndContinueAsksForTheRace()
	{
		foreach (var input in new[] { "click 100 600", "key Escape" })
			Assert.IsType<Menu>(Program.Frame(Program.Load(1), input));
		Printed();
		// Level 2 has no scene here, so Load prints its message and returns null.
		Assert.Null(Program.Frame(Program.Load(1), "click 1100 600"));
		Assert.Contains("load level 2", Printed());
	}

	[Fact]
	public void TapOnNoButtonChangesNothing()
	{
		foreach (var level in new[] { 0, 1 })
		{
			var scene = Program.Load(level);
			Printed();
			Assert.Same(scene, Program.Frame(scene, "click 640 300"));
			// Any printed line other than a draw or a button, such as a pref, a sound or a load,
			// fails the test.
			foreach (var line in Printed().Split('\n', StringSplitOptions.RemoveEmptyEntries))
				Assert.Matches("^(draw|button) ", line);
		}
	}
}
