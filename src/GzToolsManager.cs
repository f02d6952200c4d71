/*
 * Inspector debug panel in which each public bool acts as a button that Update checks every frame.
 * Most toggles clear their flag before running the action, so one tick of the box runs the action
 * once. The actions change skin unlock state for hero_id, delete or dump PlayerPrefs keys through
 * GzTools_ClearAllData, or write debug log output.
 */
using UnityEngine;
using LuaFramework;

public class GzToolsManager : MonoBehaviour {


	#region 清空数据
	public bool clearAll;
	#endregion

	#region 打印数据
	public bool printAll;
	#endregion

	#region 切换皮肤
	public bool buySkin;
	public bool closeSkin;
	public bool clearSkin;
	public int hero_id = 1;








	#endregion 


	#region 

	public bool testInitSkin;

	public bool testUnLoakHero;

	#endregion

	#region 打印引导流程

	public bool printGuidManager;

	#endregion 



	#region 显示角色信息
	public bool printRoleMessage;

	#endregion 

	#region 移除宠物

	public bool uninstallPet;

	#endregion

	public GzToolsManager()
	{
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		// This flag is never reset, so the guide message is logged every frame while the box stays
		// checked.
		if(printGuidManager)
		{
			printGuidManagerLogic();
		}



		#region 清空数据
		if(clearAll)
		{

			// Resetting before the work means that even if the action throws, it is not retried on
			// the next frame.
			clearAll = false;

			clearAllLogic();
		}

		#endregion 

		#region 皮肤

		if(buySkin)
		{

			buySkin = false;

			// Unlocks the skin for hero_id; closeSkin below passes false for the same id.
			Singleton<UserDataManager>.Instance.setUnlockSkinId(hero_id,true);
		}

		//关闭皮肤
		if(closeSkin)
		{
			closeSkin = false;
			Singleton<UserDataManager>.Instance.setUnlockSkinId(hero_id,false);
		}


		#endregion 

		#region 打印数据
		
		if(printAll)
		{
			
		
			printAll = false;

			printAllLogic();

		}

		#endregion 



		#region 

		//测试皮肤条件
		if(testInitSkin)
		{
			testInitSkin = false;

			testInitSkinLogic();
		}




		//测试皮肤条件
		if(testUnLoakHero)
		{
			testUnLoakHero = false;
			
			testUnLoakHeroLogic();
		}


		//清楚皮肤
		if(clearSkin)
		{
			clearSkin = false;

			GzTools_ClearAllData.clearSkin();
		}

		if(printRoleMessage)
		{
			printRoleMessage = false;

			GzTK.TKEventOfAD_RoleMessage("TKE_AD_ROLE_INFO_RELIVE");
		}

		if(uninstallPet)
		{
			uninstallPet = false;

			uninstallPetLogic();
		}
		#endregion 
	}

	public void uninstallPetLogic()
	{
		// Removes the stored pet choice, so a later read of this key gets the PlayerPrefs default.
		PlayerPrefs.DeleteKey ("localChoosePetId");
	}



	/// <summary>
	/// Clears all logic.
	/// </summary>
	private void clearAllLogic()
	{
		
		GzTools_ClearAllData.clearAllData ();
		
		
	}

	/// <summary>
	/// Prints all logic.
	/// </summary>
	private void printAllLogic()
	{
		GzTools_ClearAllData.printAllPrefs ();
	}


	private void testInitSkinLogic()
	{
		Singleton<HeroSkinManager>.Instance.initData ();

		Debug.LogError(Singleton<HeroSkinManager>.Instance.getMessage());
	}


	/// <summary>
	/// Tests the unlock state of the selected hero.
	/// </summary>
	private void testUnLoakHeroLogic()
	{

		HeroSkinManager.GetHeroSta(hero_id);

	}


	/// <summary>
	/// Prints the contents of the guid manager logic.
	/// </summary>
	private void printGuidManagerLogic()
	{
		Debug.LogError (GuideManager.getMessage ());
	}

}
