/// <summary>
/// Battle snapshot data that can copy itself with all the objects it holds.
/// </summary>
public interface IDeepCopy
{
    object DeepCopy();
}
