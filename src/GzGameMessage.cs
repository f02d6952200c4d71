/*
 * Setting printBattleUID in the inspector makes the next Update log one report: the local user id,
 * then entityId and name of every non-null enemy entry, then each AI's name.
 */
using UnityEngine;

public class GzGameMessage : MonoBehaviour
{

    public bool printBattleUID = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (printBattleUID)
        {
            // Clearing the flag before the call means one report per toggle, not one every frame.
            printBattleUID = false;
            printBattleUIDLogic();
        }
    }

    public void printBattleUIDLogic()
    {
        string message = string.Empty;
        message = "我的ID" + Singleton<TempNetData>.Instance.userId + "\r\n";
        message += "其他玩家\r\n";
        foreach (var item in Singleton<EnemyManager>.Instance.enemyDic)
        {
            if (item.Value != null)
            {
                // The cast expects each non-null value to be an EnemyMove; any other type throws
                // InvalidCastException.
                EnemyMove enemyMove = (EnemyMove)item.Value;
                message += enemyMove.entityId + ":" + enemyMove.name + "\r\n";
            }
        }
        message += "AI\r\n";
        for (int i = 0; i < Singleton<AIManager>.Instance.m_AIList.Count; i++)
        {
            message += "AI名是 " + Singleton<AIManager>.Instance.m_AIList[i].name + "\r\n";
        }
        Debug.LogError(message);
    }
}
