using UnityEngine;
/// <summary>
/// 进入一局游戏 的一些重要消息
/// </summary>
public class GzGameBattleMessage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 获取一局游戏内 重要消息
	/// </summary>
	/// <returns>The game battle message.</returns>
	public string getGameBattleMessage()
	{
		// Builds a one-line debug summary of whether health and experience come from the server.
		StringBuffer buffer = new StringBuffer ();
		//更新食物
		buffer.append ("血、经验是否由服务器计算" + Singleton<GameValues>.Instance.isUpdateNetFood + "注意 无论该值如何 离线模式时肯定由客户端计算");


		return buffer.getMessage ();
	}
}
