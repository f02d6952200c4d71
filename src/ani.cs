/// <summary>
/// Boss animation clips; GzBossModel plays a clip by the value's name.
/// </summary>
public enum ani
{
    stand1,
    attack,
}
