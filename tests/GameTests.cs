// The game scene's and the end-of-level scene's jobs, played through the scenes as the start builds them.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test begins with Level or Start from Play. Those reset the game's statics, point the data
/// path at a new temporary folder and load a scene, so no test sees another's users or settings.
/// PlayTest then fails the test if any frame recorded a script fault.
/// </summary>
public class GameTests : PlayTest
{
	/// <summary>Shows, area by area, one card of each factor of level 1.</summary>
	static void WinFirstLevel()
	{
		// After load the selected area is the one holding Vertidos and Depuracion. Each Space
		// moves the selection to the next area, so the six cards are shown in area order.
		Card("Vertidos");
		Card("Depuracion");
		// Without this Space, the Industria card would only raise the change-area warning and add
		// no action, as the test on selected areas shows.
		Key(KeyCode.Space);
		Card("Industria");
		Card("Transporte");
		Key(KeyCode.Space);
		Card("Agricultura");
		Card("Urbanismo");
	}

	/// <summary>
	/// Levels 2 and 3 share their counts and area image but need two actions per factor, not one.
	/// The air button's label takes the character at index 5 of the image name, so "Agua 2" gives
	/// "Aire 2".
	/// </summary>
	[Theory]
	[InlineData(0, 6, 6, "Agua 0", 1)]
	[InlineData(1, 9, 8, "Agua 1", 1)]
	[InlineData(2, 12, 8, "Agua 2", 2)]
	[InlineData(3, 12, 8, "Agua 2", 2)]
	public void EachLevelLoadsUnbalancedAndIsWonByShowingCards(int level, int factors, int characteristics, string areaImage, int actions)
	{
		Level(level);
		Environment root = Player.Find<Environment>();
		Assert.Equal(factors, root.GetComponentsInChildren<Factor>().Length);
		Assert.Equal(characteristics, root.GetComponentsInChildren<Characteristic>().Length);
		Assert.True(Shows(areaImage) && Shows("Coste") && Shows("Bienestar") && Shows("Salud Ecologica"));
		Assert.True(Shows("Button", "Aire " + areaImage[5]));
		Assert.False(Environment.succeed);
		// The areas are walked in Scenes.Areas order. Every factor in the selected area gets
		// `actions` cards, then Space moves on, and succeed is checked again only once all three
		// areas are done.
		for (int a = 0; a < 3; a++)
		{
			foreach (Factor factor in Player.Find<Area>(Scenes.Areas[a]).GetComponentsInChildren<Factor>())
				for (int i = 0; i < actions; i++) Card(factor.name);
			Key(KeyCode.Space);
		}
		Assert.True(Environment.succeed);
	}

	[Fact]
	public void AreasAreSelectedByClickAndBySpace()
	{
		Level(0);
		// The areas are kept in Scenes.Areas order, so each Selected array below reads area 0, 1,
		// 2.
		Area[] areas = Scenes.Areas.Select(a => Player.Find<Area>(a)).ToArray();
		Click("Suelo 0");
		Assert.Equal(new[] { false, false, true }, areas.Select(a => a.Selected));
		// Space on the last area wraps the selection back to the first.
		Key(KeyCode.Space);
		Assert.Equal(new[] { true, false, false }, areas.Select(a => a.Selected));
		// This on-screen control acts like the Space key and moves the selection from the first
		// area to the second.
		Click("Space Bar Normal");
		Assert.Equal(new[] { false, true, false }, areas.Select(a => a.Selected));
	}

	[Fact]
	public void CardsTakeActionsOnlyInTheSelectedAreaAndUntilNoneIsLeft()
	{
		User user = Level(0);
		// Industria is not in the selected area, so the card adds no action and sets the warning
		// with its arrow.
		Card("Industria");
		Assert.True(ChangeAreaGUI.warning && Shows("arrow"));
		Assert.Equal(0, Factor("Industria").NumActions);
		Card("Vertidos");
		Assert.Equal((1, 1), (Factor("Vertidos").NumActions, user.currentScore.actions));
		Assert.True(Shows("Label", Factor("Vertidos").getMessage(1)));
		Key(KeyCode.Space);
		Assert.False(ChangeAreaGUI.warning || Shows("arrow"));
		Card("Industria");
		Assert.Equal(1, Factor("Industria").NumActions);
		// Two Spaces go from the second area to the third and then wrap to the first, where
		// Vertidos lies.
		Key(KeyCode.Space);
		Key(KeyCode.Space);
		Card("Vertidos");
		Card("Vertidos");
		Card("Vertidos");
		// Before these cards the count is Vertidos 1 and Industria 1, a total of 2. Two more
		// Vertidos actions bring the factor to 3 and the total to 4. The third card is refused, so
		// level 0 stops a factor at 3 actions.
		Assert.Equal((3, 4), (Factor("Vertidos").NumActions, user.currentScore.actions));
		Assert.True(Shows("Label", L("No Actions Left")));
		// messageStyle is a private instance field, so it is read by reflection. Red text marks
		// the refusal.
		GUIStyle message = (GUIStyle)typeof(MessagePanel).GetField("messageStyle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(Player.Find<MessagePanel>());
		Assert.Equal(Color.red, message.normal.textColor);
		Card("Industria");
		// The warning is raised again on purpose. Reloading the scene must clear the arrow, so the
		// warning does not outlive a load.
		Player.Load("Game");
		Player.Frame();
		Assert.False(Shows("arrow"));
	}

	[Fact]
	public void PanelsFollowTheValuesOfTheCharacteristics()
	{
		Level(0);
		Assert.Equal(new[] { "tick", "cross" }, Player.controls.Where(c => c.name == "tick" || c.name == "cross").TakeLast(2).Select(c => c.name));
		Assert.Equal(4, Player.controls.Count(c => c.name == "cross"));
		Card("Vertidos");
		// After one Vertidos card, the value is 0.6 × 0.45 + 0.4 × 0.2 = 0.27 + 0.08 = 0.35.
		Assert.Equal(0.6f * 0.45f + 0.4f * 0.2f, Characteristic("CalidadAgua").Val, 4);
		// The six factors of level 1 have equal cost shares.
		Assert.Equal((5 * 0.1f + 0.25f) / 6, Player.Find<Coste>().Val, 4);
		// Biodiversidad moves with CalidadAgua after this card, to the same value.
		Assert.Equal(Characteristic("CalidadAgua").Val, Characteristic("Biodiversidad").Val, 4);
		Card("Depuracion");
		// Depuracion brings CalidadAgua into balance and lights the value markers 1 and 3.
		// Bienestar is still out of balance.
		Assert.True(Characteristic("CalidadAgua").Balanced);
		Assert.True(Shows("value on 1") && Shows("value on 3"));
		Assert.False(Player.Find<Bienestar>().Balanced);
	}

	[Fact]
	public void MessageSignalAndSummaryListActionsAndSideEffects()
	{
		Level(0);
		Key(KeyCode.Space);
		Key(KeyCode.Space);
		Card("Agricultura");
		// After the wait the message label is gone. Hovering over the panel brings it back.
		Player.Wait(6);
		Assert.False(Shows("Label", Factor("Agricultura").getMessage(1)));
		Player.Hover("MessagePanel");
		Player.Frame();
		Assert.True(Shows("Label", Factor("Agricultura").getMessage(1)));
		Card("Agricultura");
		Card("Agricultura");
		// With Agricultura at three actions, a click on the panel opens the summary. The summary
		// lists Vertidos with message 0 and Agricultura's messages 1 to 3 joined by newlines. It
		// names the Erosion side effect but not Sequia.
		Click("MessagePanel");
		Assert.True(Shows("Window", L("ActionSummary")));
		Assert.True(Shows(L("Vertidos")) && Shows(Factor("Vertidos").getMessage(0)));
		Assert.True(Shows(string.Join("\n", Enumerable.Range(1, 3).Select(Factor("Agricultura").getMessage))));
		Assert.True(Shows(L("Erosion") + "\n" + L("Erosion Description")));
		Assert.False(Shows(L("Sequia") + "\n" + L("Sequia Description")));
		Click("MessagePanel");
		Assert.False(Shows("Window", L("ActionSummary")));
	}

	[Fact]
	public void BalancingEverythingWinsTheLevelAndOpensTheEndOfLevelStatistics()
	{
		User user = Level(0);
		// maxLevel is set to 0 so the saved value of 1 below can only come from the win.
		user.maxLevel = 0;
		WinFirstLevel();
		Assert.True(Environment.succeed && Shows("Window", L("GameSucceded")));
		User saved = UserCollection.Load()[0];
		// The file keeps a single high score of 6 actions, one for each card in WinFirstLevel.
		Assert.Equal((1, 1, 6), (saved.maxLevel, saved.highScores.Count, saved.highScores[0].actions));
		// A card shown after the win leaves the action count at 6.
		Card("Agricultura");
		Assert.Equal(6, user.currentScore.actions);
		Click(L("Continue"));
		Assert.Equal("Quiz", Player.scene);
		Assert.True(Shows("Window", L("Current Score")) && Shows(L("Next Level")));
	}

	[Fact]
	public void ABetterScoreOnlyReplacesTheLevelsHighScore()
	{
		User user = Level(0);
		// An existing level 0 score of 0 actions is better than 6, so it stays. Against 900 the
		// new 6 replaces it. In both cases Assert.Single shows the score was replaced, not added.
		user.highScores.Add(new Score(0));
		WinFirstLevel();
		Assert.Equal(0, Assert.Single(user.highScores).actions);
		user = Level(0);
		user.highScores.Add(new Score(0) { actions = 900 });
		WinFirstLevel();
		Assert.Equal(6, Assert.Single(user.highScores).actions);
	}

	[Fact]
	public void EndOfLevelStatisticsGoToTheNextLevelOrTheMenu()
	{
		Level(0);
		WinFirstLevel();
		Click(L("Continue"));
		// Next Level needs two frames to bring in the Game scene at level index 1.
		Click(L("Next Level"));
		Frames(2);
		Assert.Equal(("Game", 1), (Player.scene, Game.levelSelected));
		Level(0);
		WinFirstLevel();
		Click(L("Continue"));
		Click(L("Main Menu"));
		Assert.Equal("Menu", Player.scene);
		Click(L("Play"));
		// Winning level 0 raised maxLevel to 1, so "Level 2" is a button and "Level 3" is still
		// only a label.
		Assert.True(Shows("Button", L("Level") + " 2") && Shows("Label", L("Level") + " 3"));
	}

	[Fact]
	public void AfterTheLastLevelTheFinalCreditsComeFirst()
	{
		Level(3);
		// Level 3 is the last one. Loading Quiz straight away with 24 actions shows the success
		// window with the credits while the background music is off.
		Game.User.currentScore.actions = 24;
		Player.Load("Quiz");
		Frames(2);
		AudioSource audio = Player.Find<AudioSource>();
		Assert.True(Shows("Window", L("GameSucceded")) && Shows("CreditsText_01"));
		Assert.False(Player.Find<BackgroundMusic>().enabled);
		Click(L("Continue"));
		Frames(1);
		// Continue turns the music back on and closes the success window. Exit then shows the
		// score of 24 and no Next Level button.
		Assert.True(Player.Find<BackgroundMusic>().enabled && audio.isPlaying);
		Assert.False(Shows("Window", L("GameSucceded")));
		Click(L("Exit"));
		Assert.True(Shows("24"));
		Assert.DoesNotContain(L("Next Level"), Buttons());
	}

	[Fact]
	public void IntroPictureComesFirstAndOnLevelOneTheHelpBoxesFollowUntilClicked()
	{
		string[] boxes = { "box text upper left", "box text down left", "box text upper right", "box text down right" };
		Level(0);
		// Clicking the intro picture removes it. On level index 0, the four help boxes follow.
		Click("Pantalla_00");
		Assert.True(boxes.All(b => Shows(b)) && !Shows("Pantalla_00"));
		// A click on any one box, here the fourth, clears all four.
		Click(boxes[3]);
		Assert.DoesNotContain(boxes, b => Shows(b));
		Level(1);
		Click("Pantalla_01");
		// On level index 1 no help boxes come after the intro picture.
		Assert.False(boxes.Any(b => Shows(b)) || Shows("Pantalla_01"));
	}

	[Fact]
	public void ExitDialogOpensFromItsButtonAndFromEscape()
	{
		Level(1);
		Click("exit button");
		Assert.True(Shows("Window", L("GameExit")));
		Click(L("No"));
		Assert.False(Shows("Window", L("GameExit")));
		// Escape opens the same dialog as the exit button, and Yes leaves for the Menu scene.
		Key(KeyCode.Escape);
		Assert.True(Shows("Window", L("GameExit")));
		Click(L("Yes"));
		Assert.Equal("Menu", Player.scene);
	}

	[Fact]
	public void HelpVideoOpensPausesAndCloses()
	{
		Level(1);
		Click("help button");
		Assert.True(Shows("Box", L("Manual")) && Shows("Manual1"));
		// Pause followed by Play shows the Pause Video label again, so the button toggles between
		// the two states.
		Click(L("Pause Video"));
		Player.Wait(10);
		Click(L("Play Video"));
		Player.Wait(10);
		Assert.True(Shows(L("Pause Video")));
		Click(L("Exit"));
		Assert.False(Shows("Manual1"));
	}

	[Fact]
	public void ARModeFollowsCardsAndCameraOrbitModeFollowsTheMouse()
	{
		Level(0);
		GameObject camera = Player.Find<CameraOrbit>().gameObject;
		// In AR mode the marker and tracker run and the orbit camera is off. The camera clears
		// only depth.
		Assert.True(Player.Find<Marker>().enabled && Player.Find<ARTracker>().enabled && !Player.Find<CameraOrbit>().enabled);
		Assert.Equal(CameraClearFlags.Depth, camera.camera.clearFlags);

		// Start sets AR back to true. So AR is switched off after Start, and the scene is loaded
		// by hand instead of through Level.
		Start();
		Scenes.AR = false;
		new User("ana", 12, "Soria");
		Game.selectedUser = 0;
		Game.levelSelected = 0;
		Player.Load("Game");
		Frames(2);
		camera = Player.Find<CameraOrbit>().gameObject;
		Assert.False(Player.Find<Marker>().enabled || Player.Find<WebcamImage>().gameObject.active);
		Card("Vertidos");
		// Without AR a shown card adds no action.
		Assert.Equal(0, Factor("Vertidos").NumActions);
		// The orbit camera starts at a 45° pitch. A horizontal drag of 10 turns its yaw to 50, and
		// a scroll of −1 moves it 10 units farther from the origin.
		Assert.Equal(45, camera.transform.eulerAngles.x, 3);
		Player.Drag(10, 0);
		Assert.Equal(50, Player.Find<CameraOrbit>().transform.eulerAngles.y, 3);
		float distance = Player.Find<CameraOrbit>().transform.position.magnitude;
		Player.Scroll(-1);
		Assert.Equal(distance + 10, Player.Find<CameraOrbit>().transform.position.magnitude, 2);
	}
}
