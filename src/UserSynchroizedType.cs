/// <summary>
/// State of the account sync with the server; SynchronizedFinish (1) is what gets saved on success.
/// </summary>
public enum UserSynchroizedType
{
    NoSynchronized,
    SynchronizedFinish,
    SynchronizedIng,
}
