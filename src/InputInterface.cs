/// <summary>
/// Base of the screens' input interfaces.
/// </summary>
public interface InputInterface {
}
