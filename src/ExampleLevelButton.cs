using UnityEngine;

/// <summary>
/// A level on the map. A tap on an unlocked button loads its level with its config.
/// </summary>
public class ExampleLevelButton : MonoBehaviour {

	public string LevelSceneName;
	public int LevelNumber;
	public int AmountToKill;
	public float Time;

	public bool IsUnlocked { get; private set; }

	public void UnlockLevel(){
		IsUnlocked = true;
	}

	void OnMouseDown(){
		if(!IsUnlocked){
			return;
		}
		ExampleLevelDTO dto = new ExampleLevelDTO();
		dto.LevelNumber = LevelNumber;
		dto.AmountToKill = AmountToKill;
		dto.Time = Time;
		Bigfoot.Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig(LevelSceneName, dto);
	}
}
