/*
 * Shows the end-of-guide tip text and, when the button is clicked offline during a game, closes
 * this UI and plays the player's fall-to-ground action.
 */
using LitJson;
using UnityEngine;

public class GuideEndControl : MonoBehaviour {

	public UILabel tips;

	// Use this for initialization
	void Start () {
		tips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("guide_reach_level_10");
	}

	public void OnClickButton()
	{
		if(!Singleton<GameValues>.Instance.OnNet&&Singleton<TempNetData>.Instance.isInGame){
			UIManager.PopUI();
			PlayerEvent playerEvent = Singleton<GameValues>.Instance.player.GetComponent<PlayerEvent>();
			if(playerEvent){
				playerEvent.playFellGround();
			}
		}
	}
}
