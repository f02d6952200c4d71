/*
 * Draws one player slot on the ready screen. A slot shows either a player's icon, border and name,
 * or a search node whose number cycles down once a second. RefreshShow always stops the search
 * countdown, and StartCountDownTime blanks the slot. The cached icon, name and border decide which
 * parts need redrawing.
 */
using UnityEngine;

public class QualifyingReadyPlayerIconComponent : MonoBehaviour
{
	//倒计时
	private const int COUNT_DOWN_TIME = 10;
	private const string REFRES_TIME_INVOKE_NAME = "RefresTime";

	private struct CacheData
	{
		public string icon;
		public string name;
		public int borderId;
	}

	[TooltipAttribute("玩家Icon")][SerializeField]private UISprite _icon;									//头像
	[TooltipAttribute("头像框")][SerializeField]private UISprite _borderSprite;							//头像框
	[TooltipAttribute("是自己标识")][SerializeField]private UISprite _isMe;
	[TooltipAttribute("玩家名字")][SerializeField]private UILabel _name;
	[TooltipAttribute("搜索节点")][SerializeField]private GameObject _searchNode;
	[TooltipAttribute("搜索时间")][SerializeField]private UILabel _searchTime;

	private int _curTime;

	private CacheData _cacheData;
	private bool isMatching = false;


	//1刷新含搜索倒计时
	public void RefreshShow(string icon, string name, int borderId)
	{
		StopCountDownTime();

		if (_cacheData.icon != icon)
		{
			GzLoadAtlasManager.Instance.SetHeadSprite(_icon, icon, "heroHead");
		}

		if (_cacheData.borderId != borderId)
		{
			GzLoadAtlasManager.Instance.SetSpriteByBorderId(_borderSprite, borderId);
			_cacheData.borderId = borderId;
		}

		if (_cacheData.name != name)
		{
			_name.text = name;
		}

		if (!_name.gameObject.activeInHierarchy)
		{
			_name.gameObject.SetActive(true);
		}

		if (!_borderSprite.gameObject.activeSelf)
		{
			_borderSprite.gameObject.SetActive(true);
		}

		_cacheData.icon = icon;
		_cacheData.name = name;

		_cacheData.borderId = borderId;
	}

	//2开始搜索倒计时
	public void StartCountDownTime()
	{
		if (isMatching)
		{
			return;
		}

		isMatching = true;
		CancelInvoke(REFRES_TIME_INVOKE_NAME);

		if (_searchNode != null)
		{
			_searchNode.SetActive(true);
		}

		_curTime = COUNT_DOWN_TIME;
		
		RefreshTimeLabel();

		_borderSprite.gameObject.SetActive(false);

		GzLoadAtlasManager.Instance.SetHeadSprite(_icon, Utils.GetHeroIconName(0), "heroHead");

		_name.text = string.Empty;

		// The first tick comes one second after the start, so the full value of 10 stays visible
		// for that second.
		InvokeRepeating(REFRES_TIME_INVOKE_NAME, 1, 1);
	}

	//3停止搜索倒计时
	public void StopCountDownTime()
	{
		isMatching = false;

		CancelInvoke(REFRES_TIME_INVOKE_NAME);

		if (_searchNode != null)
		{
			_searchNode.SetActive(false);
		}

		_cacheData.icon = null;
		_cacheData.name = null;
	}

	/// <summary>
	/// Hides the search node when the slot first starts.
	/// </summary>
	void Start()
	{
		StopCountDownTime();
	}

	/// <summary>
	/// Counts 10, 9, ... down to 0, then wraps back to 10 and keeps cycling until it is stopped.
	/// </summary>
	private void RefresTime()
	{
		_curTime--;

		if (_curTime < 0)
		{
			_curTime = COUNT_DOWN_TIME;
		}

		RefreshTimeLabel();
	}

	private void RefreshTimeLabel()
	{
		if (_searchTime != null)
		{
			_searchTime.text = _curTime.ToString();
		}
	}
}
