/// <summary>
/// Marks a manager component that the facade registers by name.
/// </summary>
public interface IManager {
}
