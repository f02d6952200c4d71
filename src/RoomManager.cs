/*
 * On start, registers itself with GameLogic and adds a RoomNet component to the same object,
 * exposing it through the read-only RoomNet property; the MVP and rank fields are plain public
 * state.
 */
using UnityEngine;

public class RoomManager : MonoBehaviour
{

    public int MVPScore = 0;
    public string MVPName = "";

    public int myRank = 0;
    public int myScore = 0;

    public RoomNet RoomNet
    {
        get;
        private set;
    }

    private void SetRoomNet(RoomNet rm)
    {
        this.RoomNet = rm;
    }



    void Start()
    {

        GameLogic.SetRoomManager(this);

        var rn = gameObject.AddComponent<RoomNet>();
        SetRoomNet(rn);
    }

}
