/*
 * Covers scene flow: splash timing, map unlocking and saving, the level timer and pause, and how
 * kills and the win trigger end a level. Levels load either by a tap on a map button through Play,
 * or directly through the GeneralEventSystem singleton's LoadLevelWithConfig, whose
 * ExampleLevelDTO sets the level number, kill target, time limit and won flag.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest {
	[Fact]
	public void SplashFadesTheLogoThenLoadsTheMap(){
		Load("Splash");
		UI2DSprite logo = Get<UI2DSprite>("CompanyLogo");
		// Counted after Load's two frames: alpha is 1 at frame 57, half faded at 75 and 0 at 93.
		// The map replaces the splash between frames 174 and 180.
		Wait(0.95f);
		Assert.Equal(1, logo.alpha);
		Wait(0.3f);
		Assert.InRange(logo.alpha, 0.3f, 0.7f);
		Wait(0.3f);
		Assert.Equal(0, logo.alpha);
		Wait(1.35f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Wait(0.1f);
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void MapUnlocksTheSavedLevelsAndOnlyANewestWinAdvances(){
		PlayerPrefs.SetInt("CurrentLevel", 2);
		Load("Map");
		Assert.True(Get<ExampleLevelButton>("Level2Button").IsUnlocked);
		Assert.False(Get<ExampleLevelButton>("Level3Button").IsUnlocked);
		// A win on level 1 with 2 unlocked, then on the last level.
		foreach(int level in new[] { 1, 3 }){
			// Max(level, 2) keeps the saved value unchanged in both rounds. A win on level 1 must
			// not move 2 back, and a win on level 3 has no level after it.
			int saved = System.Math.Max(level, 2);
			PlayerPrefs.SetInt("CurrentLevel", saved);
			Bigfoot.Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig("Map", new ExampleLevelDTO { LevelNumber = level, IsLevelWon = true });
			Wait(0.05f);
			Assert.Equal(saved, PlayerPrefs.GetInt("CurrentLevel", 0));
		}
	}

	[Fact]
	public void LockedButtonDoesNothingAndAnUnlockedOneShowsTheLoadingScreen(){
		Load("Map");
		GameObject loading = Get<MapController>("Map").LoadingScreen;
		// The fresh prefs file holds no CurrentLevel, so Level2 is locked. The tap must neither
		// show the loading screen nor leave Map.
		Find("Level2Button").SendMessage("OnMouseDown");
		Wait(0.05f);
		Assert.False(loading.activeSelf);
		Assert.Equal("Map", Application.loadedLevelName);
		Find("Level1Button").SendMessage("OnMouseDown");
		// No wait is needed, since the loading screen shows in the same frame as the tap.
		Assert.True(loading.activeSelf);
	}

	[Fact]
	public void TimerCountsDownStandsStillWhilePausedAndLosesUnlessWon(){
		GeneralEventSystem loader = Bigfoot.Singleton<GeneralEventSystem>.Instance;
		loader.LoadLevelWithConfig("Level", new ExampleLevelDTO { LevelNumber = 1, AmountToKill = 2, Time = 125.5f });
		Wait(0.05f);
		// 125.5 s is 2 minutes and 5.5 s, shown as 2:5: whole seconds with no zero padding.
		Assert.Equal("2:5", Get<UILabel>("Timer").text);
		loader.LoadLevelWithConfig("Level", new ExampleLevelDTO { LevelNumber = 1, AmountToKill = 2, Time = 45.5f });
		Wait(0.05f);
		UILabel timer = Get<UILabel>("Timer");
		Assert.Equal("0:45", timer.text);
		// One second paused leaves 0:45. Then 45.5 s more runs the time out and shows the lost
		// panel.
		Find("WinPosition").SendMessage("Pause");
		Wait(1);
		Find("WinPosition").SendMessage("Pause");
		Wait(0.05f);
		Assert.Equal("0:45", timer.text);
		Wait(45.5f);
		Assert.True(Get<GameController>("WinPosition").LevelLostPanel.activeSelf);

		// Killing the only target within a 1 s limit wins, so the time running out afterwards must
		// not show the lost panel.
		loader.LoadLevelWithConfig("Level", new ExampleLevelDTO { LevelNumber = 1, AmountToKill = 1, Time = 1 });
		Wait(0.05f);
		Find("Soldier1").SendMessage("Kill");
		Wait(1);
		Assert.False(Get<GameController>("WinPosition").LevelLostPanel.activeSelf);
	}

	[Fact]
	public void EachKillCountsDownToTheWinAndSoDoesThePlayerAtTheWinPosition(){
		Play(1);
		Find("Soldier1").SendMessage("Kill");
		// The win position's own collider is not the player and counts nothing, so after one of
		// two kills the won panel stays hidden until the second kill.
		Find("WinPosition").SendMessage("OnTriggerEnter", Get<Collider>("WinPosition"));
		GameObject won = Get<GameController>("WinPosition").LevelWonPanel;
		Assert.False(won.activeSelf);
		Find("Soldier2").SendMessage("Kill");
		Assert.True(won.activeSelf);
		Play(1);
		// In a fresh round the player reaching the win position wins without any kills.
		Find("WinPosition").SendMessage("OnTriggerEnter", Get<Collider>("Player"));
		Assert.True(Get<GameController>("WinPosition").LevelWonPanel.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndResumes(){
		Play(1);
		List<bool> paused = new List<bool>();
		System.Action<bool> record = p => paused.Add(p);
		GameEvents.OnGamePause += record;
		Find("WinPosition").SendMessage("Pause");
		// The first Pause sets timeScale to 0 and the second restores 1. OnGamePause reports true,
		// then false.
		Assert.Equal(0, Time.timeScale);
		Find("WinPosition").SendMessage("Pause");
		Assert.Equal(1, Time.timeScale);
		GameEvents.OnGamePause -= record;
		Assert.Equal(new[] { true, false }, paused);
	}
}
