/// <summary>
/// A static event hub: each method raises its matching Action, passing along any bool or int
/// argument, and does nothing when the Action has no subscribers. Handlers run synchronously inside
/// the raising call, so for example HitPlayer returns only after every OnPlayerWasHit listener has
/// finished. Listeners add and remove themselves.
/// </summary>
public static class GameEvents{
    public static System.Action OnGameEnded;
    public static System.Action OnGameWon;
	public static System.Action OnGameLost;
    public static System.Action<bool> OnGamePause;
    public static System.Action OnLevelWon;
    public static System.Action OnEnemyKilled;
    public static System.Action<int> OnPlayerWasHit;
    public static System.Action OnSoldierKilled;

	public static void EndGame(){
		if (OnGameEnded != null){
			OnGameEnded();
		}
	}

    public static void GameWon(){
        if (OnGameWon != null){
            OnGameWon();
        }
    }

	public static void GameLost(){
		if (OnGameLost != null){
			OnGameLost();
		}
	}

    public static void PauseGame(bool shouldPause){
        if(OnGamePause != null){
            OnGamePause(shouldPause);
        };
    }

	public static void LevelWon(){
		if(OnLevelWon != null){
			OnLevelWon();
		}
	}

	public static void EnemyKilled(){
		if(OnEnemyKilled != null){
			OnEnemyKilled();
		}
	}

	public static void HitPlayer(int damage){
		if(OnPlayerWasHit != null){
			OnPlayerWasHit(damage);
		}
	}

    public static void SoldierKilled()
    {
        if (OnSoldierKilled != null)
        {
            OnSoldierKilled();
        }
    }
}
