/*
 * Tracks whether TGSDK initialization and preload have happened, so YOMOB_Manager can skip repeat
 * calls, and formats status text. getMessage reads AdScene.instance, so an AdScene must have
 * started first.
 */
using UnityEngine;
using Together;

public class YOMOB_Sta
{

	private bool _isInit = false;
	private bool _isPreload = false;

	public YOMOB_Sta ()
	{
	}

	public bool isInit()
	{

		return _isInit;
	}

	public void setInit()
	{
		_isInit = true;
	}

	public void setIsPreload(bool yn)
	{
		_isPreload = yn;
	}

	public bool isPreload()
	{
		return _isPreload;
	}


	public string  getMessage()
	{

	
		string msg =  "是否初始化成功 " + isInit ();

		msg = msg + "\r\n广告是否准备好" + isPreload ();
		
		msg = msg + "\r\n" + AdScene.instance.getSceneName();

		msg = msg + "\r\n" + YOMOB_Manager.isTGCould (AdScene.instance.getSceneName());

		msg = msg + "\r\n" + AdScene.instance.getIndex();
		return msg;
	}


}
