using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 枚举标记.
/// </summary>
public class GzProcessFlag {

	// 枚举标记
	/// <summary>
	/// 是否只执行更新 true;
	/// </summary>
	public const  bool FLAG_ONLY_ONE_UPDATE_TIPS = true;
	public const  bool FLAG_RUN_Marquee = false;
	public const  bool FLAG_RUN_REPORT = false;

	/// <summary>
	/// 实例
	/// </summary>
	private static GzProcessFlag instance;

	/// <summary>
	/// 只运行一次更新通知.
	/// </summary>

	public static string KEY_ONLY_ONE_UPDATE_TIPS = "KEY_ONLY_ONE_UPDATE_TIPS";

	/// <summary>
	/// Static and never changed in this class, so it stays 0 unless set elsewhere.
	/// </summary>
	public static int RUN_UPDATE_TIPS_COUNT;


	
	public static bool IS_SHOW_SEVEN_LOGIN_ACTIVITY_DATA;
	/// <summary>
	/// 枚举item MAP
	/// </summary>
	private Dictionary<string, GzProcessItem> flagMap = new Dictionary<string, GzProcessItem> ();

	/// <summary>
	/// Initializes a new instance of the <see cref="GzProcessFlag"/> class.
	/// </summary>

	private GzProcessFlag ()
	{
		// 初始化方法
		init ();
	}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	public	static GzProcessFlag Instance {
		// Lazy creation without locking; meant for use from the main thread only.
		get {
			if (instance == null) {
				instance = new GzProcessFlag ();
			}

		
			return instance;
		}
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	private void init () {
	
		//初始化
		putGzProcessItem (GzProcessItem.GetIntItem (KEY_ONLY_ONE_UPDATE_TIPS));
	}

	private void putGzProcessItem(GzProcessItem item)
	{
		 // Dictionary.Add throws on a duplicate key, so each key may be registered only once.
		 flagMap.Add (item.key, item);
	}

	public bool canRunUpdateTips()
	{
		// True until the counter for this key has been incremented once.
		return getGzProcessItemOfKey (KEY_ONLY_ONE_UPDATE_TIPS).isZero ();
	}

	public GzProcessItem getGzProcessItemOfKey(string key)
	{
	

		GzProcessItem item;
		// An unknown key is logged and answered with a fresh throwaway item, so its value is 0 and
		// any addValue on it is lost.
		if (!flagMap.TryGetValue (key, out item) || item == null) {
			Debug.LogError("获取标记时出差 不存在" + key);
			return new GzProcessItem(GZP_Type.T_NULL,key);
		}



		return item;
	}

	/// <summary>
	/// Does nothing lasting for unregistered keys, since the lookup then returns a new unstored
	/// item.
	/// </summary>
	public void AddValueOfKey(string key)
	{
		getGzProcessItemOfKey (key).addValue ();
	}



	#region 标记获取布尔值 

	//标记是否能弹出跑马灯
	public bool canRunMarquee()
	{
		return FLAG_RUN_Marquee;
	}

	public bool canRunReport()
	{
		return FLAG_RUN_REPORT;
	}

	#endregion




}
