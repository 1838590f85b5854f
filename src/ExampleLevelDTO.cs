/// <summary>
/// A level's config: which level, how many kills win it and its time in seconds. The level sets
/// IsLevelWon before returning to the map.
/// </summary>
public class ExampleLevelDTO : ISceneDTO {
	public int LevelNumber;
	public int AmountToKill;
	public float Time;
	public bool IsLevelWon;
}
