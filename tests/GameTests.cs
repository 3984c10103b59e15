/*
 * Each test sets PlayerPrefs, builds a Scene and drives it with the same text commands the example
 * reads from standard input, then checks the status line that Run returns, along with objects and
 * saved values. PlayerPrefs and the engine lists are static, so every test starts by clearing
 * them: through Prefs and DeleteAll for the preferences, and through the Build that each new Scene
 * runs for the engine's objects. The commands must follow the game's own order: frames pass only
 * through wait and key, while click, hit and enter act at once and then report the state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the example's scene through its commands, as a user would.
public class GameTests
{
	// Car 1 parks only, car 3 pulls trollies, car 4 carries cargo; UIcheck 6 skips the tutorial.
	private static void Prefs(int car, int level, int coins, int uicheck = 6)
	{
		// PlayerPrefs keeps its values between tests, so they are wiped first; a test that needs
		// another key, such as Controller or Car1Level, sets it after this call.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("car", car);
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetInt("Coin", coins);
		PlayerPrefs.SetInt("UIcheck", uicheck);
	}
	private static Scene Start()
	{
		Scene scene = new Scene();
		// 32 frames of 0.1 s take the scene past its opening panel 6, which is still shown after
		// 1.1 s (see the first test), into play with panels 5 and 9.
		scene.Run("wait 3.2");
		return scene;
	}
	private static Scene Play(int car, int level, int coins, int uicheck = 6)
	{
		GameTests.Prefs(car, level, coins, uicheck);
		return GameTests.Start();
	}
	private static GameObject Car()
	{
		return ParkingTrigger.PlayerCar;
	}
	[Fact]
	public void LevelStartsWithItsAreasTimeAndHud()
	{
		GameTests.Prefs(1, 2, 0);
		Scene scene = new Scene();
		Assert.StartsWith("panels 6 | Life : 3", scene.Run("wait 1.1"));
		// Level 2's path is {20, 1, 2}: the car spawns at Position20, at (0,0,160) on the 40-unit
		// grid, and the two steps become two areas, of which only the first is active, so the line
		// reads areas 1.
		Assert.Equal("panels 5 9 | Life : 3 | P : 2 | coins 0 | LEVEL : 2 | time 109 | scale 1 | trolly no | areas 1 | arrow 166", scene.Run("wait 2.1"));
		Assert.Equal(2, scene.EnemyContainer.transform.childCount);
		Assert.Equal(GameObject.Find("Position20").transform.position, Car().transform.position);
		// The car template had its driving script turned off and its body made kinematic in Build,
		// so these show that the game switched them on for the chosen car.
		Assert.True(((MonoBehaviour)Car().GetComponent("CarUserControl")).enabled);
		Assert.False(Car().GetComponent<Rigidbody>().isKinematic);
	}
	[Fact]
	public void ArrowTurnsToTheNextArea()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		scene.Run("enter 0");
		// After area 0 the car sits at Position1 (40,0,0) and the next area is Position2 (80,0,0).
		// From the car's position plus car 1's arrowDistance (0,3,2), the yaw toward that area is
		// atan2(40, -2), about 92.9, which prints as 93.
		Assert.EndsWith("arrow 93", scene.Run("wait 0.1"));
	}
	[Fact]
	public void TutorialShowsOnLevelOneAndHides()
	{
		GameTests.Prefs(1, 1, 0, 0);
		PlayerPrefs.SetInt("Controller", 1);
		Scene scene = GameTests.Start();
		// UIcheck 0 on level 1 brings up panel 10, which holds the two tutorial pages;
		// hideTutorial sets UIcheck to 1, and with UIcheck 6 the panel never shows.
		Assert.StartsWith("panels 5 9 10 |", scene.Run("wait 0"));
		Assert.True(scene.gamePlay.GetComponent<GamePlay>().tut[0].activeSelf);
		Assert.False(scene.gamePlay.GetComponent<GamePlay>().tut[1].activeSelf);
		Assert.StartsWith("panels 5 9 |", scene.Run("click hideTutorial"));
		Assert.Equal(1, PlayerPrefs.GetInt("UIcheck"));
		Assert.StartsWith("panels 5 9 |", GameTests.Play(1, 1, 0, 6).Run("wait 0"));
	}
	[Fact]
	public void EscapeWarnsAndQuits()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		// Escape brings up panel 8 and sets the time scale to 0, so the next two seconds of frames
		// leave the clock at 109.
		Assert.Contains("panels 8 |", scene.Run("key Escape"));
		Assert.Contains("time 109 | scale 0", scene.Run("wait 2"));
		Assert.Contains("panels 5 9 |", scene.Run("click warning_cancel"));
		Assert.Equal("scene LevelSelection", scene.Run("click Quit_app"));
	}
	[Fact]
	public void EscapeRestoresThePanelsOfLastUi()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		scene.Run("key Escape");
		// A second Escape restores the panels that were showing before the first one, including
		// panel 10 while the tutorial is up.
		Assert.StartsWith("panels 5 9 | Life : 3 | P : 2 | coins 0 | LEVEL : 2 | time 109 | scale 1", scene.Run("key Escape"));
		scene = GameTests.Play(1, 1, 0, 0);
		scene.Run("key Escape");
		Assert.StartsWith("panels 5 9 10 |", scene.Run("key Escape"));
		scene = GameTests.Play(1, 2, 100);
		scene.Run("click getMoreLife");
		scene.Run("key Escape");
		Assert.StartsWith("panels 5 9 |", scene.Run("key Escape"));
	}
	[Fact]
	public void PauseFreezesTimeAndResumeGivesItBack()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		Assert.StartsWith("panels 3 |", scene.Run("click Pause"));
		// With scale 0 the frame step adds no game time, so the clock and any waiting coroutines
		// stay where they are until Resume.
		Assert.Contains("time 109 | scale 0", scene.Run("wait 2"));
		Assert.StartsWith("panels 5 9 |", scene.Run("click Resume"));
		Assert.Contains("time 108 | scale 1", scene.Run("wait 1"));
	}
	[Fact]
	public void ParkingCountsOnceAndShowsTheNextArea()
	{
		Scene scene = GameTests.Play(1, 3, 0);
		// The second enter on area 0 changes nothing: ParkingTrigger hid the area, and Scene.Enter
		// skips a contact with an inactive object.
		Assert.Contains("P : 3 | coins 100 |", scene.Run("enter 0"));
		Assert.Contains("P : 3 | coins 100 |", scene.Run("enter 0"));
		Assert.False(scene.EnemyContainer.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(scene.EnemyContainer.transform.GetChild(1).gameObject.activeSelf);
		Assert.Contains("P : 2 | coins 200 |", scene.Run("enter 1"));
	}
	[Fact]
	public void CargoLoadsAtThePickupAndUnloadsForCoins()
	{
		Scene scene = GameTests.Play(4, 3, 0);
		scene.Run("enter 0");
		// The cargo is a copy of the car's modeOneLoad prefab, hung under the car as its third
		// child; after the drop the car is back to two children.
		Assert.Equal("Cargo(Clone)", Car().transform.GetChild(2).gameObject.name);
		Assert.Contains("P : 2 | coins 300 |", scene.Run("enter 1"));
		Assert.Equal(2, Car().transform.childCount);
	}
	[Fact]
	public void TrollyAttachesAndIsLeftAtTheDrop()
	{
		Scene scene = GameTests.Play(3, 3, 0);
		// For a trolly car the pickup pays nothing and attaches the trolly; a second enter finds
		// the hitch inactive or already used and leaves the line unchanged.
		Assert.Contains("P : 3 | coins 0 | LEVEL : 3 | time 178 | scale 1 | trolly yes | areas 2", scene.Run("enter 0"));
		Assert.Contains("P : 3 | coins 0 | LEVEL : 3 | time 178 | scale 1 | trolly yes | areas 2", scene.Run("enter 0"));
		Assert.Contains("P : 2 | coins 200 | LEVEL : 3 | time 178 | scale 1 | trolly no | areas 2", scene.Run("enter 1"));
		Assert.True(Car().transform.GetChild(0).gameObject.activeSelf);
		// hidingTrolly waits one second of game time before hiding the trolly left at the drop, so
		// only after this wait does the area count fall to 1.
		Assert.Contains("trolly no | areas 1", scene.Run("wait 1"));
	}
	[Fact]
	public void RetryAfterFailingWithATrollyStartsClean()
	{
		Scene scene = GameTests.Play(3, 3, 0);
		scene.Run("enter 0");
		scene.Run("click cancelMoreLife");
		// Retry reloads the same scene, and TrollyManagement.Start clears the static
		// trollyAttached flag, so the flag set before the failure is not carried into the new
		// level.
		Assert.Contains("trolly no", scene.Run("click Retry"));
		scene.Run("wait 3.1");
		Assert.Contains("P : 3 | coins 0 | LEVEL : 3 | time 178 | scale 1 | trolly yes", scene.Run("enter 0"));
	}
	[Fact]
	public void CollisionCostsALifeAndFlashes()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		// Each hit costs one life and turns the CollisionSprite image on; it is off again after
		// 1.5 s of frames.
		Assert.Contains("Life : 2", scene.Run("hit"));
		Assert.True(GameObject.Find("CollisionSprite").GetComponent<Image>().enabled);
		scene.Run("wait 1.5");
		Assert.False(GameObject.Find("CollisionSprite").GetComponent<Image>().enabled);
	}
	[Fact]
	public void NoLivesLeftOffersALifeOnlyForCoins()
	{
		Scene scene = GameTests.Play(1, 2, 100);
		scene.Run("hit");
		scene.Run("hit");
		scene.Run("hit");
		// With 100 coins, losing the last life offers panel 11, and getMoreLife spends the 100
		// coins for one life. With no coins the level goes straight to panel 1.
		Assert.StartsWith("panels 11 | Life : 0", scene.Run("wait 1.5"));
		Assert.StartsWith("panels 5 9 | Life : 1 | P : 2 | coins 0", scene.Run("click getMoreLife"));
		scene = GameTests.Play(1, 2, 0);
		scene.Run("hit");
		scene.Run("hit");
		scene.Run("hit");
		Assert.StartsWith("panels 1 | Life : 0 | P : 2 | coins 0", scene.Run("wait 1.5"));
	}
	[Fact]
	public void CancelMoreLifeFailsTheLevelWithTheScoreOfParkedSteps()
	{
		Scene scene = GameTests.Play(1, 3, 0);
		scene.Run("enter 0");
		// One parked step before failing gives Score : 1000, which is also added to TotalScore.
		Assert.Equal("panels 1 | Life : 3 | P : 3 | coins 100 | LEVEL : 3 | time 95 | scale 1 | trolly no | areas 1 | arrow 162 | Score : 1000", scene.Run("click cancelMoreLife"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
		Assert.StartsWith("panels 1 | Life : 3 | P : 3 | coins 100", scene.Run("click getMoreLife"));
	}
	[Fact]
	public void TimeRunsOutAndMoreTimeIsBought()
	{
		Scene scene = GameTests.Play(1, 1, 100);
		// Level 1's clock runs out within 75 s of frames. getMoreTime then spends 100 coins for 20
		// more seconds; when those run out, panel 4 follows with a score of 0.
		Assert.StartsWith("panels 12 | Life : 3 | P : 2 | coins 100 | LEVEL : 1 | time 0", scene.Run("wait 75"));
		Assert.StartsWith("panels 5 9 | Life : 3 | P : 2 | coins 0 | LEVEL : 1 | time 20", scene.Run("click getMoreTime"));
		Assert.StartsWith("panels 4 | Life : 3 | P : 2 | coins 0 | LEVEL : 1 | time 0", scene.Run("wait 20"));
		Assert.EndsWith("Score : 0", scene.Run("wait 0"));
	}
	[Fact]
	public void TimeUpWithoutCoins()
	{
		Scene scene = GameTests.Play(1, 1, 100);
		scene.Run("wait 75");
		Assert.StartsWith("panels 4 | Life : 3 | P : 2 | coins 100", scene.Run("click cancelMoreTime"));
		Assert.StartsWith("panels 4 | Life : 3 | P : 2 | coins 0 | LEVEL : 1 | time 0", GameTests.Play(1, 1, 0).Run("wait 75"));
		// Without coins, getMoreTime clicked during play brings up panel 4 at once, with 74 s
		// still on the clock.
		Assert.StartsWith("panels 4 | Life : 3 | P : 2 | coins 0 | LEVEL : 1 | time 74", GameTests.Play(1, 1, 0).Run("click getMoreTime"));
	}
	[Fact]
	public void LevelCompleteSavesProgressAndScores()
	{
		GameTests.Prefs(1, 2, 0);
		PlayerPrefs.SetInt("Car1Level", 1);
		PlayerPrefs.SetInt("TotalScore", 500);
		Scene scene = GameTests.Start();
		scene.Run("enter 0");
		// Finishing level 2 with 109 s left gives 4590 points, and TotalScore goes from 500 to
		// 5090. The final panel then shows the time and, two seconds later, the score.
		Assert.Equal("panels 0 | Life : 3 | P : 0 | coins 200 | LEVEL : 2 | time 109 | scale 1 | trolly no | areas 0 | arrow 166 | Score : 4590", scene.Run("enter 1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Car1Level"));
		Assert.Equal(5090, PlayerPrefs.GetInt("TotalScore"));
		Assert.EndsWith("Time : 109", scene.Run("wait 2"));
		Assert.EndsWith("Score : 4590", scene.Run("wait 2"));
	}
	[Fact]
	public void ProgressIsSavedOnlyOnTheNewestLevel()
	{
		GameTests.Prefs(1, 1, 0);
		PlayerPrefs.SetInt("Car1Level", 1);
		Scene scene = GameTests.Start();
		scene.Run("enter 0");
		Assert.StartsWith("panels 0 |", scene.Run("enter 1"));
		// Car1Level rises only when the level just finished is the newest one unlocked. For level
		// 20 (nine path entries, so eight areas) LevelCompleted stays at 19, and panel 2 is shown.
		Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
		GameTests.Prefs(5, 20, 0);
		PlayerPrefs.SetInt("LevelCompleted", 19);
		scene = GameTests.Start();
		for (int i = 0; i < 8; i++)
		{
			scene.Run("enter " + i);
		}
		Assert.StartsWith("panels 2 |", scene.Run("wait 0"));
		Assert.Equal(19, PlayerPrefs.GetInt("LevelCompleted"));
	}
	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		// Next raises CurrentLevel and reloads GamePlay, so the scene is rebuilt rather than
		// ended, and the line shows the new level.
		Assert.StartsWith("panels 6 | Life : 3 | P : 2 | coins 0 | LEVEL : 3", scene.Run("click Next"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		scene.Run("click Pause");
		Assert.StartsWith("panels 6 | Life : 3 | P : 2 | coins 0 | LEVEL : 3 | time 98 | scale 1", scene.Run("click Retry"));
		// Level and Menu ask for other scenes, so Run ends the scene and returns only the scene
		// line.
		Assert.Equal("scene LevelSelection", scene.Run("click Level"));
		Assert.Equal("scene MainMenu", GameTests.Play(1, 2, 0).Run("click Menu"));
	}
	[Fact]
	public void CheckPostionMovesTheSecondAreaEveryFiveSeconds()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		scene.Run("click checkPostion");
		scene.Run("wait 5");
		// Once checkPostion starts, every 5 s the second area moves to the next Position object in
		// turn, here Position0 and then Position1.
		Assert.Equal(GameObject.Find("Position0").transform.position, scene.EnemyContainer.transform.GetChild(1).position);
		scene.Run("wait 5");
		Assert.Equal(GameObject.Find("Position1").transform.position, scene.EnemyContainer.transform.GetChild(1).position);
	}
	[Fact]
	public void DeleteUnusedItemKeepsOnlyTheChosenOne()
	{
		Scene scene = GameTests.Play(1, 2, 0);
		// These objects are made outside the scene's templates; Destroy marks them destroyed,
		// which the bool conversion of Object reports as false.
		GameObject[] items = new GameObject[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
		scene.gamePlay.GetComponent<GamePlay>().DeleteUnusedItem(items, 1);
		Assert.False(items[0]);
		Assert.True(items[1]);
		Assert.False(items[2]);
	}
	[Fact]
	public void AdsAreRequestedAndShown()
	{
		TextWriter console = Console.Out;
		// The stub ad class and Debug.Log both write to Console, so the output is captured here
		// and the real writer is put back before the assertion.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Scene scene = GameTests.Play(1, 2, 0);
		scene.Run("wait 1");
		scene.Run("click Pause");
		scene.Run("click Resume");
		scene.Run("click Pause");
		scene.Run("click Resume");
		scene.Run("click cancelMoreLife");
		Console.SetOut(console);
		// Only the ad lines and Pause logs are kept: each pause shows the ad that was requested
		// before it, and a new one is requested afterwards.
		Assert.Equal("ad requested|ad shown|Pause|ad requested|ad shown|Pause|ad requested|ad shown", string.Join("|", Array.FindAll(log.ToString().Split(Environment.NewLine), (string l) => l.StartsWith("ad") || l == "Pause")));
	}
}
