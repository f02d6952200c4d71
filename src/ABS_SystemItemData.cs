/// <summary>
/// An item kept in the ABS_System* containers: found by its string key, described by getMessage.
/// </summary>
public interface ABS_SystemItemData
{
    string getKey();

    string getMessage();
}
