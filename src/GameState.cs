/// <summary>
/// Where the client is: no state, at the start screens, pairing, or in a game.
/// </summary>
public enum GameState
{
    E_Game_Node,
    E_Game_In_Start,
    E_Game_Paring,
    E_Game_In_Game,
}
