/// <summary>
/// The config a scene is loaded with.
/// </summary>
public interface ISceneDTO {
}
