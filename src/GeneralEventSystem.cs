using UnityEngine;
using System.Collections;

/// <summary>
/// Loads scenes with a config. Lives through the loads.
/// </summary>
public class GeneralEventSystem : MonoBehaviour {

	public static event System.Action<string> OnLevelStartLoadingEvent;
	public static event System.Action<ISceneDTO> OnLevelFinishedLoadingWithConfigEvent;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	public void LoadLevelWithConfig(string levelName, ISceneDTO dto){
		if(OnLevelStartLoadingEvent != null){
			OnLevelStartLoadingEvent(levelName);
		}
		Application.LoadLevel(levelName);
		StartCoroutine(LevelLoaded(dto));
	}

	IEnumerator LevelLoaded(ISceneDTO dto){
		// The level loads at the end of the frame; its objects have had Awake and Start a frame
		// later.
		yield return new WaitForEndOfFrame();
		yield return null;
		if(OnLevelFinishedLoadingWithConfigEvent != null){
			OnLevelFinishedLoadingWithConfigEvent(dto);
		}
	}
}
