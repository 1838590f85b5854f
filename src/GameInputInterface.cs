/// <summary>
/// Defines a single currency key and an input interface that adds pause, game-over and restart
/// actions.
/// </summary>
public enum CurrencyKeys {
	MONEY
}

public interface GameInputInterface : InputInterface {
	void ExecutePause();
	void ExecuteGameOver();
	void ExecuteRestart();
}
