using UnityEngine;
using System;

public class NetData {
	/*
	https请求返回的json结构
	@_isSuccess
	true - 成功
	false - 失败
	
	@_data
	json格式数据
	*/
	public string luaClass;
	public string luaFun;
	public bool _isSuccess;

	/// <summary>
	/// This stays at 200 unless a response sets it.
	/// </summary>
	public long _errorCode = 200;

	public string _data;
	public string _key = string.Empty;
	public LitJson.JsonData _jsonData;
    public byte[] _byte;
	public int _byteLen;
	public Action subLogic;
}
