/*
 * Exercises HeroSkinManager from the inspector. Each public bool, once set true, runs its action
 * in the next Update and then clears itself, using heroID and skinID as the arguments.
 */
using UnityEngine;
/// <summary>
/// Test hero skin.
/// </summary>
public class TestHeroSkin : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	public void GetHeroLogi () {
		// Marks each listed id as unlocked through UserDataManager.
		int[] temp = {201,202,200,138,141,7,10,4};
		for (int i = 0; i < temp.Length;i++) {
			Singleton<UserDataManager>.Instance.setUnlockSkinId (temp[i],true);
			HeroSkinSystem temp1 = Singleton<HeroSkinManager>.Instance.getSkinSystem (temp[i]);
		}
	}

	public int heroID = 1;
	public int skinID = 1;
	// Update is called once per frame
	void Update () {
		if (initSkin) {
			initSkin = false;
			// Loads the skin table, then logs the full hero and skin summary.
			Singleton<HeroSkinManager>.Instance.initData ();
			UnityEngine.Debug.LogError (Singleton<HeroSkinManager>.Instance.getMessage ());
		}
		if (hasHero) {
			hasHero = false;
			Singleton<HeroSkinManager>.Instance.isHasHero (heroID);
		}
		if (hasSkin) {
			hasSkin = false;
			Singleton<HeroSkinManager>.Instance.isHasSkin (heroID,skinID);
		}
		if (setSkin) {
			setSkin = false;
		Singleton<HeroSkinManager>.Instance.setSelectHeroSkin (heroID, skinID);
		}
		if (buySkin) {
			buySkin = false;
			// buySkin sets skinID's unlock flag to true, and closeSkin sets it to false.
			Singleton<UserDataManager>.Instance.setUnlockSkinId (skinID,true);
			HeroSkinSystem temp = Singleton<HeroSkinManager>.Instance.getSkinSystem (skinID);
		}
		if (closeSkin) {
			closeSkin = false;
			Singleton<UserDataManager>.Instance.setUnlockSkinId (skinID,false);
		}
	}
	public bool initSkin;
	public bool hasSkin;
	public bool hasHero;
	public bool setSkin;
	public bool buySkin;
	public bool closeSkin;
}
