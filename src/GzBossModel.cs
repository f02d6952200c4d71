/*
 * Inspector toggles drive a legacy Animation component. playAni and crossfadeAni are one-shot
 * flags, cleared before they call Play or a 0.1-second CrossFade with the name of aniString.
 * showCurAni stays set and logs the playing state every frame.
 */
using UnityEngine;

public class GzBossModel : MonoBehaviour {
	public ani aniString=ani.stand1;
	public bool playAni;
	public bool crossfadeAni;
	public bool showCurAni;
	public UnityEngine.Animation  char01;
	void Start () {
	
	}

	void Update () {
		if(playAni)
		{
			playAni = false;
			playAniLogic();
		}

		if(crossfadeAni)
		{
			crossfadeAni = false;
			crossfadeAniLogic();
		}
		
		if(showCurAni)
		{
			showCurAniLogic();
		}
	}

	public void playAniLogic()
	{
		char01.Play (getAniString());
	}

	public void crossfadeAniLogic()
	{
		char01.CrossFade(getAniString(),0.1f);
	}

	//获取动画字符串
	public string getAniString()
	{
		// The enum member's name is the clip name, so each ani value needs a clip of that exact
		// name on char01.
		return aniString.ToString();
	}


	//显示 当前动画
	public void showCurAniLogic()
	{
		StringBuffer buffer = new StringBuffer();
		buffer.append(" is playing" + char01.isPlaying);
		buffer.append( "是不是攻击" +char01.IsPlaying(ani.attack.ToString()));
		Debug.LogError(buffer.getMessage());


	}


}
