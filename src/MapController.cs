/*
 * Keeps the number of unlocked levels in PlayerPrefs under "CurrentLevel" and unlocks that many
 * map buttons. Handlers added in Awake and removed in OnDestroy advance progress after a win and
 * show the loading screen when a level starts loading.
 */
using UnityEngine;

public class MapController : MonoBehaviour 
{
    public ExampleLevelButton[] Levels;
    public int StartingLevel = 1;
    private int currentLevel;
    public GameObject LoadingScreen;

	// Use this for initialization
	void Start () 
    {
	    currentLevel = PlayerPrefs.GetInt("CurrentLevel", StartingLevel);
	    UpdateMap();
	}

    private void Awake()
    {
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent += GameFinished;
        GeneralEventSystem.OnLevelStartLoadingEvent += ShowLoadingScreen;
    }

    private void OnDestroy()
    {
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent -= GameFinished;
        GeneralEventSystem.OnLevelStartLoadingEvent -= ShowLoadingScreen;
    }

    private void GameFinished (ISceneDTO sceneDto)
    {
        var levelDto = (ExampleLevelDTO) sceneDto;
        // Only a win on the newest unlocked level advances progress, and never past the last
        // button; with 5 buttons, winning level 5 leaves currentLevel at 5.
        if (levelDto.IsLevelWon && (levelDto.LevelNumber == currentLevel && levelDto.LevelNumber < Levels.Length))
        {

            currentLevel++;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
            UpdateMap();
        }
    }

    private void UpdateMap()
    {
        for (int i = 0; i < currentLevel; i++)
        {
            Levels[i].UnlockLevel();
        }
    }
    private void ShowLoadingScreen(string str)
    {
		LoadingScreen.SetActive(true);
    }
}
