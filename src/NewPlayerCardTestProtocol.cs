/*
 * Debug helpers that send three test requests and log the replies. Each builds the same JSON body
 * from the user id, both device ids and fixed test fields. Each calls NetManager with the REGISTER
 * task type, and only the callback differs. A successful first reply that has a "data" field
 * chains straight into GetNewPlayerActivity.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class NewPlayerCardTestProtocol : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	//是否有新活动
	public static void GetHasActivity(){
		JsonObject obj = new JsonObject();
		obj.encode("userId", UserDataManager.Instance.UserId);
		string deviceID = DeviceHelper.getDeviceId();
		obj.encode("hardid", deviceID);
		obj.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		obj.encode("nickName", "测试名字");
		obj.encode("我给你发了个不认识的", "我看我会不会收到");
		// The request is tied to its reply only by the callback passed here.
		string key = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, obj, "", responseGetHasActivity);
	}


	public static void responseGetHasActivity(NetData netData) {
		// Only this callback records the reply with ProtocolDataManage, and it does so before the
		// success check, so failed replies are recorded too.
		ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
		if (!netData._isSuccess)
		{
			Debug.LogError( "协议错误");
			return;
		}

		JsonData json = JsonMapper.ToObject(netData._data);
		// JsonData is cast to IDictionary to test for the key; a reply without "data" ends the
		// chain silently.
		if (json != null && ((IDictionary)json).Contains("data"))
		{
			Debug.LogError( "收到了" +"是否支持新活动");
			GetNewPlayerActivity();
		}
		
		
	}


	public static void GetNewPlayerActivity(){
		JsonObject obj = new JsonObject();
		obj.encode("userId", UserDataManager.Instance.UserId);
		string deviceID = DeviceHelper.getDeviceId();
		obj.encode("hardid", deviceID);
		obj.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		obj.encode("nickName", "测试名字");
		obj.encode("我给你发了个不认识的", "我看我会不会收到");
		string key = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, obj, "", responseGetNewPlayerActivity);
	}


	public static void responseGetNewPlayerActivity(NetData netData) {
		if (!netData._isSuccess)
		{
			Debug.LogError( "协议错误");
			return;
		}
		
		Debug.LogError( "收到了新活动信息");
		
	}


	public static void BuyNewPlayerActivity(){
		JsonObject obj = new JsonObject();
		obj.encode("userId", UserDataManager.Instance.UserId);
		string deviceID = DeviceHelper.getDeviceId();
		obj.encode("hardid", deviceID);
		obj.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		obj.encode("nickName", "测试名字");
		obj.encode("我给你发了个不认识的", "我看我会不会收到");
		string key = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, obj, "", responseBuyNewPlayerActivity);
	}




	public static void responseBuyNewPlayerActivity(NetData netData) {
		if (!netData._isSuccess)
		{
			Debug.LogError( "协议错误");
			return;
		}
		
		Debug.LogError( "购买新活动成功 ");
		
	}

}
