/// <summary>
/// Value kind of a GzProcessItem.
/// </summary>
public enum GZP_Type
{
    T_NULL,
    T_INT,
    T_BOOL,
}
