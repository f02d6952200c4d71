/*
 * Inspector flag that runs GzLogic.UserDataManager_Start once per tick.
 */
using UnityEngine;

public class TesgGzLogic : MonoBehaviour {
	public bool initUserDataManager;
	void Start () {
	
	}

	void Update () {
		if(initUserDataManager)
		{
			initUserDataManager=false;
			GzLogic.UserDataManager_Start();
		}
	}
}
