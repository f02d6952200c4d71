/// <summary>
/// An item kept in the *OfLong containers: found by its long key, described by getMessage.
/// </summary>
public interface ABS_SystemItemDataOfLong
{
    long getKey();

    string getMessage();
}
