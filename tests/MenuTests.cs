// The menu scene's jobs, played through the scene as the start builds it.
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests : PlayTest
{
	[Fact]
	public void MainMenuOffersProfilesAndStatisticsOnlyWithAProfileAndExitEnds()
	{
		Start();
		// With no profile picked, the main menu has five buttons.
		Assert.Equal(new[] { L("Play"), L("Configuration"), L("Manual"), L("Credits"), L("Exit") }, Buttons());
		new User("ana", 12, "Soria");
		Click(L("Play"));
		Click("ana");
		Click(L("Back"));
		// Picking "ana" adds UserProfiles and Stadistics between Configuration and Manual.
		Assert.Equal(new[] { L("Play"), L("Configuration"), L("UserProfiles"), L("Stadistics"), L("Manual"), L("Credits"), L("Exit") }, Buttons());
		Click(L("Exit"));
		Assert.False(Player.running);
	}

	[Fact]
	public void FlagsSwitchEveryLabel()
	{
		// Every menu screen is visited in the start language first. The labels read after the
		// switch then show that each screen picks up the new language.
		Start();
		Click(L("Configuration"));
		Click(L("Back"));
		Click(L("Play"));
		Click(L("New User"));
		Click(L("Back"));
		Click(L("Back"));
		Click("flag en");
		// "flag en" sets Lang to 1, and the Play button then reads the literal "Play".
		Assert.Equal(1, Game.Lang);
		Assert.Contains("Play", Buttons());
		Click(L("Configuration"));
		Assert.True(Shows("Label", L("Configuration")));
		Click(L("Back"));
		Click(L("Play"));
		Assert.True(Shows("Label", L("UserProfiles")));
		Click(L("New User"));
		Assert.True(Shows("Label", L("NewUser")));
		Click(L("Back"));
		Click(L("Back"));
		Click("flag es");
		// "flag es" turns the first two buttons back to Spanish.
		Assert.Equal(new[] { "Jugar", "Configuración" }, Buttons().Take(2));
	}

	[Fact]
	public void ConfigurationStepsCamerasAndModesAndSavesThemForTheNextStart()
	{
		Start();
		Click(L("Configuration"));
		Assert.True(Shows("Cam A") && Shows("640x480"));
		// This is the second ">" on the screen, the resolution stepper. It moves Cam A from
		// 640x480 to 320x240.
		Click(">", 1);
		Assert.True(Shows("320x240"));
		// The first ">" moves to Cam B, whose only mode is 1280x720. A second press leaves it on
		// Cam B instead of wrapping.
		Click(">", 0);
		Assert.True(Shows("Cam B") && Shows("1280x720"));
		Click(">", 0);
		Assert.True(Shows("Cam B"));
		// These two steppers toggle the inversion options. Each option's value sits two controls
		// after its label.
		Click(">", 2);
		Click("<", 3);
		Assert.Equal(L("Yes"), Player.controls[Player.controls.FindIndex(c => c.text == L("HorizantalInversion")) + 2].text);
		Click(L("Save"));
		Assert.Contains(L("Exit"), Buttons());

		// Passing the same Data folder keeps the saved settings: device 1 with both flips on.
		Start(TwoCameras, Data);
		Assert.Equal(1, VideoCapture.Device);
		Assert.True(WebcamImage.flipH && WebcamImage.flipV);
		Click(L("Configuration"));
		Assert.True(Shows("Cam B") && Shows("1280x720"));
	}

	[Fact]
	public void ConfigurationBackUndoesTheChanges()
	{
		Start();
		Click(L("Configuration"));
		// These steppers lower the volume to 9 and set the quality to Simple. Back restores volume
		// 10 and quality 3, and reopening the screen shows the restored values.
		Click("<", 7);
		Click("<", 5);
		Assert.True(Shows("9") && Shows(L("Simple")));
		Click(L("Back"));
		Assert.Equal(10, Game.Volume);
		Assert.Equal(3, Game.Quality);
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Click(L("Configuration"));
		Assert.False(Shows("9") || Shows(L("Simple")));
	}

	[Fact]
	public void ProfilesAreSelectedAndDeletedAfterTheQuestion()
	{
		Start();
		new User("ana", 12, "Soria");
		new User("luis", 13, "Lugo");
		new User("marta", 11, "Vigo");
		Click(L("Play"));
		Click("luis");
		Click(L("Back"));
		Click(L("UserProfiles"));
		// The first delete belongs to "ana". No keeps her, and Yes removes her.
		Click("delete", 0);
		Assert.True(Shows("Window", L("DeleteQuestion")));
		Click(L("No"));
		Assert.False(Shows("Window", L("DeleteQuestion")));
		Click("delete", 0);
		Click(L("Yes"));
		Assert.Equal(new[] { "luis", "marta" }, UserCollection.Load().Select(u => u.nickname));
		// "luis" is still the current user after the deletion. Clicking "marta" gives index 1, her
		// place in the shortened list.
		Assert.Equal("luis", Game.User.nickname);
		Click("marta");
		Assert.Equal(1, Game.selectedUser);
		Assert.True(Shows(L("LevelSelection")));
	}

	[Fact]
	public void NewUserFormRefusesEmptyOrTakenNicknamesAndBadAges()
	{
		Start();
		new User("ana", 12, "Soria");
		Click(L("Play"));
		Click(L("New User"));
		// The save is tried empty first. The duplicate error only appears in the info label after
		// the taken nickname is typed.
		Click(L("Save"));
		Click("TextField 0", "ana");
		Assert.Contains(L("Duplicate User Error"), Player.controls.Single(c => (c.text ?? "").StartsWith(L("New User Info"))).text);
		Click(L("Save"));
		Click("TextField 0", "luis");
		Click("TextField 1", "0");
		Assert.Contains(L("Icorrect Age"), Player.controls.Single(c => (c.text ?? "").StartsWith(L("New User Info"))).text);
		// An age of 0 shows the age error, and the save adds no user.
		Click(L("Save"));
		Assert.Single(Game.Users);
		Click("TextField 1", "13");
		Click(L("Save"));
		Assert.True(Shows(L("LevelSelection")));
		User saved = UserCollection.Load()[1];
		// The new user is saved second and selected as index 1.
		Assert.Equal(("luis", 13, 1), (saved.nickname, saved.age, Game.selectedUser));
	}

	[Fact]
	public void LevelSelectionLocksLevelsAndNeedsACameraWithAMode()
	{
		Start();
		// maxLevel 1 opens "Level 1" and "Level 2" as buttons. Levels 3 and 4 stay labels.
		new User("ana", 12, "Soria").maxLevel = 1;
		Click(L("Play"));
		Click("ana");
		Assert.True(Shows("Button", L("Level") + " 2") && Shows("Label", L("Level") + " 3") && Shows("Label", L("Level") + " 4"));
		Click(L("Level") + " 2");
		// Level numbers shown from 1 map to levelSelected from 0, so "Level 2" gives 1.
		Assert.Equal(1, Game.levelSelected);
		Assert.True(Shows("loading"));

		// With no camera listed, saving a new user brings the No Camera window, and Continue
		// returns to the main menu.
		Start("");
		Click(L("Play"));
		Click(L("New User"));
		Click("TextField 0", "luis");
		Click(L("Save"));
		Assert.True(Shows("Window", L("No Camera Title")));
		Click(L("Continue"));
		Assert.Contains(L("Exit"), Buttons());

		// "Cam:" lists a camera with no modes, so picking a user brings the No Mode window.
		Start("Cam:");
		new User("ana", 12, "Soria");
		Click(L("Play"));
		Click("ana");
		Assert.True(Shows("Window", L("No Mode Title")));
	}

	[Fact]
	public void StatisticsShowTheProfilesHighScores()
	{
		Start();
		User user = new User("ana", 12, "Soria");
		user.highScores.Add(new Score(0) { time = 125.7f, actions = 6 });
		Game.selectedUser = 0;
		Click(L("Configuration"));
		Click(L("Back"));
		Click(L("Stadistics"));
		// The row after the Total header shows level index 0 as "1". It shows 125.7 seconds as
		// "02:05" (2 minutes and 5 seconds), then 6 actions, a test value of 0 and the score's
		// Total.
		Assert.Equal(new[] { "1", "02:05", "6", "0", user.highScores[0].Total.ToString(), "---" },
			Player.controls.SkipWhile(c => c.text != L("Total")).Skip(1).Take(6).Select(c => c.text));
	}

	[Fact]
	public void ManualPagesHideTheirButtonsWhileTheMoviePlays()
	{
		Start();
		Click(L("Manual"));
		Assert.False(Shows("Game Title"));
		// The first manual page has Next and Back. The movie page Manual1 hides Next until the
		// movie has run, here after a wait of 8.
		Assert.Equal(new[] { L("Next"), L("Back") }, Buttons());
		Click(L("Next"));
		Assert.True(Shows("Manual1"));
		Assert.Equal(new[] { L("Back") }, Buttons());
		Player.Wait(8);
		Click(L("Next"));
		Assert.True(Shows("Manual2"));
		Assert.Equal(new[] { L("Previous"), L("Back") }, Buttons());
		Click(L("Back"));
		Assert.True(Shows("Game Title"));

		// Back while the movie plays stops it, and the background music takes the source again.
		Click(L("Manual"));
		Click(L("Next"));
		// The movie is loaded from the current language's folder, so the check follows the
		// language in use.
		MovieTexture movie = (MovieTexture)Resources.Load("GUI/Menu/" + MultiLangManager.Lang + "/Manual1");
		Click(L("Back"));
		Frames(1);
		Assert.False(movie.isPlaying);
		Assert.NotEqual(movie.audioClip, Player.Find<AudioSource>().clip);
	}

	[Fact]
	public void LevelOneGoesThroughTheGameManualToPlayAndTheLoadingScreen()
	{
		Start();
		new User("ana", 12, "Soria");
		Click(L("Play"));
		Click("ana");
		// Level 1 goes through the ManualGame pages. Play stays hidden while the movie runs.
		Click(L("Level") + " 1");
		Assert.True(Shows(L("ManualGame")));
		Click(L("Next"));
		Player.Wait(8);
		Assert.DoesNotContain(L("Play"), Buttons());
		Click(L("Next"));
		Click(L("Play"));
		// The loading screen shows in the Menu scene. Two frames later the Game scene shows Agua
		// 0.
		Assert.Equal(("Menu", true), (Player.scene, Shows("loading")));

		Frames(2);
		Assert.Equal(("Game", true), (Player.scene, Shows("Agua 0")));
	}

	[Fact]
	public void CreditsScrollAndBackReturns()
	{
		Start();
		Click(L("Credits"));
		Assert.True(Shows("CreditsText_01") && Shows("CreditsText_03"));
		Click(L("Back"));
		Assert.Contains(L("Exit"), Buttons());
	}

	[Fact]
	public void BackgroundMusicKeepsPlaying()
	{
		Start();
		AudioSource audio = Player.Find<AudioSource>();
		// The music is checked four times, each after a wait of 60.
		for (int i = 0; i < 4; i++)
		{
			Player.Wait(60);
			Assert.True(audio.isPlaying);
		}
	}

	[Fact]
	public void ANewUserIsThereAfterTheProgramStartsAgain()
	{
		// The built program runs twice on the same data folder, driven by control indexes. The
		// user created in the first run must appear in the second run's screen.
		string data = Directory.CreateTempSubdirectory().FullName;
		Run(data, "click 0\nclick 3\ntype TextField 0 marta\nclick 11\n");
		string screen = Run(data, "click 0\n");
		Assert.Contains("Button \"marta\"", screen);
	}

	static string Run(string data, string input)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
		{ RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		start.Environment["GAME_DATA_PATH"] = data;
		start.Environment["WEBCAMS"] = TwoCameras;
		using Process p = Process.Start(start);
		// Closing input gives the program an end of input, so it stops after the commands.
		p.StandardInput.Write(input);
		p.StandardInput.Close();
		// Standard error is drained in the background so the child cannot stall on a full pipe
		// while standard output is read to the end.
		p.StandardError.ReadToEndAsync();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}
}
