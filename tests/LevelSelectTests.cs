/*
 * Checks the map's level buttons. Playing level 2 loads the Level scene with the player on Spawn2,
 * with only level 2's objects and a 1:59 timer. A win on the newest level returns to Map, saves 2
 * and unlocks level 2 but not level 3.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest {
	[Fact]
	public void TapOnUnlockedButtonPlaysItsLevel(){
		Play(2);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(Find("Spawn2").transform.position, Find("Player").transform.position);
		Assert.NotNull(Find("Level2Objects"));
		Assert.Null(Find("Level1Objects"));
		Assert.Equal("1:59", Get<UILabel>("Timer").text);
	}

	[Fact]
	public void WinOnNewestLevelUnlocksTheNextOnTheMap(){
		Play(1);
		Find("Soldier1").SendMessage("Kill");
		Find("Soldier2").SendMessage("Kill");
		Find("WinPosition").SendMessage("LoadMapAfterWinning");
		Wait(0.05f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.True(Get<ExampleLevelButton>("Level2Button").IsUnlocked);
		Assert.False(Get<ExampleLevelButton>("Level3Button").IsUnlocked);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel", 0));
	}
}
