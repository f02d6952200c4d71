/*
 * Listens to Unity's log stream while enabled and keeps the latest message and its type; only
 * exceptions get their stack trace added and are then passed to the test manager and sent as a
 * client error event.
 */
using System;
using System.Text;
using UnityEngine;

public class DebugLogController : MonoBehaviour {

	public LogType _type;
	private StringBuilder _builder;

	public string output = string.Empty;
	public string stack = string.Empty;
	
	void OnEnable()
	{
		Application.logMessageReceived += HandleLog;
	}
	
	void OnDisable()
	{
		// Unsubscribing here stops log callbacks from reaching a disabled component.
		Application.logMessageReceived -= HandleLog;
	}

	private void HandleLog (string condition, string stackTrace, LogType type)
	{
		output = condition;
		_type = type;
		if (type == LogType.Exception) {
			_builder = new StringBuilder();
			_builder.Append("Error : ");
			_builder.Append(condition);
			_builder.Append("\nStackTrace : ");
			_builder.Append(stackTrace);
			
			Singleton<TestManager>.Instance.showLog(_builder.ToString());

			UmengUtils.m_builder.SendMessageByID(GAEventType.ERRORCLIENT,_builder.ToString());
		}
	}
}
