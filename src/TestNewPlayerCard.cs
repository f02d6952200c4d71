/*
 * Inspector test flags, each cleared before it acts, so one tick fires once. Three of them send
 * the NewPlayerCardTestProtocol requests. printCurTopKill logs BattleManager's kill message as an
 * error.
 */
using UnityEngine;
/// 宝宝参战的信息获取
public class TestNewPlayerCard : MonoBehaviour {

	public bool test1;
	public bool test2;
	public bool test3;
	public bool printCurTopKill;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(test1)
		{
			test1 =false;
			NewPlayerCardTestProtocol.GetHasActivity();
		}

		if(test2)
		{
			test2 =false;
			NewPlayerCardTestProtocol.GetNewPlayerActivity();
		}

		if(test3)
		{
			test3 =false;
			NewPlayerCardTestProtocol.BuyNewPlayerActivity();
		}

		if(printCurTopKill)
		{
			printCurTopKill = false;
			printCurTopKillLogic();
		}
	}


	//打印当前的排行最高的 杀怪 证明宝宝没上去
	void printCurTopKillLogic()
	{
		string s = BattleManager.Instance.getKillMessage();
		Debug.LogError(s);
	}



}
