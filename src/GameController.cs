/*
 * Runs one level. When the loading system delivers the level's config, it places the player,
 * activates that level's objects, sets how many kills are needed to win and starts a countdown.
 * The player wins by killing enough enemies or by entering this object's trigger. The player loses
 * if the countdown runs out while the game is still running. All these paths and Pause share
 * gameRunning, and while it is false the timer text is blank.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Handles the level management.
/// </summary>
public class GameController : MonoBehaviour {
	
	public bool gameRunning = true;
	public UILabel Timer;
	public float SecondsBetweenAttack = 20;

	public GameObject LevelWonPanel, LevelLostPanel;
	private int amountEnemiesToFinishLevel;
	ExampleLevelDTO _dto;
	bool _isPaused;

	public GameObject Player;
	public Transform[] SpawnPlayerTransforms;
	public GameObject[] levelObjects;

	public GameObject Blood;
	TweenAlpha BloodTween;

	float levelTime;
	float _timer;

	bool _canBeAttacked;
	int _health, _currentHealth;

	void Awake(){
		GSSdk.Instance.HideBanner();
		// This is subscribed in Awake and removed in OnDisable.
		GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent += LevelLoaded;

		if(Blood){
			BloodTween = Blood.GetComponent<TweenAlpha>();
		}
	}

	void OnEnable(){
		GameEvents.OnGameLost += GameLost;
		GameEvents.OnEnemyKilled += EnemyKilled;
		GameEvents.OnPlayerWasHit += PlayerWasHit;
	}

	void OnDisable(){
		GameEvents.OnGameLost -= GameLost;
		GameEvents.OnEnemyKilled -= EnemyKilled;
		GameEvents.OnPlayerWasHit -= PlayerWasHit;
		GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent -= LevelLoaded;
	}

	public void LoadMapAfterWinning(){

		// This needs LevelLoaded to have run, because _dto is set only there. The same DTO is
		// passed back to the "Map" scene, marked as won.
		_dto.IsLevelWon = true;
		Bigfoot.Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig("Map", _dto);
	}
	
	void EnemyKilled(){
		amountEnemiesToFinishLevel--;

		// Example: with AmountToKill 3, the third kill brings the count to 0 and wins the level.
		if(amountEnemiesToFinishLevel <= 0){
			gameRunning = false;
			GameEvents.LevelWon();
			LevelWonPanel.SetActive(true);
		}
	}

	void GameLost(){
		gameRunning = false;
		LevelLostPanel.SetActive(true);
	}



    /// <summary>
    /// Loaded with the configuration dto holding info about the scene.
    /// This is done to configure the scene in the beginning.
    /// </summary>
    /// <param name="obj"></param>
	void LevelLoaded(ISceneDTO obj){
		// The cast throws InvalidCastException if the config is not an ExampleLevelDTO.
		// LevelNumber counts from 1, so level 1 uses index 0 of the spawn and level-object arrays.
		_dto = (ExampleLevelDTO)obj;

		if(Player){
			Player.transform.position = SpawnPlayerTransforms[_dto.LevelNumber -1].position;
			Player.transform.rotation = SpawnPlayerTransforms[_dto.LevelNumber -1].rotation;
		}
		
		if(levelObjects.Length > 0){
			levelObjects[_dto.LevelNumber -1].SetActive(true);
		}

		amountEnemiesToFinishLevel = _dto.AmountToKill;
		_timer = 0;
		levelTime = _dto.Time;
		// The division truncates: a 90-second level with 20 seconds between attacks gives 4.
		_health = (int)(_dto.Time  / SecondsBetweenAttack);
		_currentHealth =_health;
		StartCoroutine(StartTimer());
	}


	IEnumerator StartTimer(){
		float timeUntilNextAttack = 0;
		while(_timer < levelTime){
			// Remaining whole seconds. For example, 125 displays as "2:5", and 60 or less displays
			// as "0:" followed by t.
			int t = (int)(_dto.Time - _timer);

			if(gameRunning){
				if(t > 60){
					int min = t/60;
					int sec = t - min*60;
					Timer.text = string.Format("{0}:{1}", min.ToString(), sec.ToString());
				}else{
					Timer.text = string.Format("0:{0}", t.ToString());
				}
			}else{
				Timer.text = string.Empty;
			}


			// While Pause holds timeScale at 0, Time.deltaTime is 0, so both the countdown and the
			// attack timer stop.
			_timer += Time.deltaTime;

			timeUntilNextAttack += Time.deltaTime;

			// _canBeAttacked turns on after every SecondsBetweenAttack seconds of level time, and
			// PlayerWasHit turns it off.
			if(timeUntilNextAttack >= SecondsBetweenAttack){
				timeUntilNextAttack = 0;
				_canBeAttacked = true;
			}
			yield return new WaitForEndOfFrame();
		}

		if(gameRunning){
			_canBeAttacked = true;
			Timer.text = string.Empty;
			GameEvents.GameLost();
		}
	}

	public void Pause(){
		// Because gameRunning takes the old _isPaused value before the toggle, pausing sets it to
		// false and unpausing sets it to true.
		gameRunning = _isPaused;
		_isPaused = !_isPaused;
		GameEvents.PauseGame(_isPaused);
		if(_isPaused)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
	}


	public void WinGame(){
		GameEvents.GameWon();
	}

    /// <summary>
    /// Called when the player reaches the win position
    /// </summary>
    /// <param name="col"></param>
    void OnTriggerEnter(Collider col)
    {
		if(col.tag == "Player"){
			gameRunning = false;
			GameEvents.LevelWon();
			LevelWonPanel.SetActive(true);
		}
    }

	void PlayerWasHit(int damage){
		if(_canBeAttacked){
			_canBeAttacked = false;
		}
	}

	public void TakeOutBlood(){
		if(Blood){
			Blood.GetComponent<UI2DSprite>().alpha = 0.8f;
			Blood.SetActive(false);
		}
	}
}
