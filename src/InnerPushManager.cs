/*
 * Decides after each game over whether to show the result-screen interstitial. It mixes a coin
 * flip with a four-game cycle whose game and show counters are stored through NativeDataManager,
 * so the cycle carries over between sessions.
 */
using System;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// 插屏广告
/// </summary>
public class InnerPushManager : Singleton<InnerPushManager> {

	private int _gameOverCount =0;
	private int _innerPushResultShowCount =0;

	/// <summary>
	/// Each get re-reads native storage and each set writes it, so the backing field is only a
	/// cache; ++ does one read and one write.
	/// </summary>
	private int gameOverCount{
		set{
			_gameOverCount=value;
			Singleton<NativeDataManager>.Instance.setInnerPushGameOverCount(_gameOverCount);
		}

		get{
			_gameOverCount=Singleton<NativeDataManager>.Instance.getInnerPushGameOverCount();
			return _gameOverCount;
		}
	}

	private int innerPushShowCount{
		set{
			_innerPushResultShowCount=value;
			Singleton<NativeDataManager>.Instance.setInnerPushResultShowCount(_innerPushResultShowCount);
		}
		get{
			_innerPushResultShowCount=Singleton<NativeDataManager>.Instance.getInnerPushResultShowCount();
			return _innerPushResultShowCount;
		}
	}
	public bool isCanShowResultInnerPush(){
		bool flag = false;

		if (!DeviceHelper.canShowResultInnerCard()) {
			return flag;
		}
		gameOverCount++;
		float rand = UnityEngine.Random.Range (0.0f, 1.0f);
		Debugger.Log ("rand :" + rand);
		if (rand > 0.5f) {
			flag = true;
		}
		// From a fresh cycle, game 3 with no shows forces one and game 4 forces a second. So two
		// losing flips followed by a third still give two shows.
		if (gameOverCount == 3 && innerPushShowCount == 0 && !flag) {
			flag = true;
		} else if (gameOverCount == 3 && innerPushShowCount == 2 && flag) {
			flag = false;
		} else if (gameOverCount == 4 && innerPushShowCount < 2 && !flag) {
			flag = true;
		} else if (gameOverCount == 4 && innerPushShowCount == 2 && flag) {
			flag = false;
		}

		if (flag) {
			innerPushShowCount++;
		}
		if(gameOverCount == 4){
			gameOverCount = 0;
			innerPushShowCount=0;
		}
		return flag;
	}
}
