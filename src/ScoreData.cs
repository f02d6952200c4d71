/// <summary>
/// One row of the battle rank sent by the server: entity id, kills, skin icon id and name, and
/// the place in the list (rank, from 1).
/// </summary>
public class ScoreData
{
    public long eid;
    public int killed;
    public int icon;
    public string name = string.Empty;
    public int rank;
}
