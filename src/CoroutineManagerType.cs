/// <summary>
/// What a coroutine started through CoroutineManager is for.
/// </summary>
public enum CoroutineManagerType
{
    FEEDBACK,
}
