/*
 * Builds and drives one row of light items. setInit or the inspector fields fix the start colour,
 * direction and length. initGO clones the manager's YelloGO prefab that many times under path,
 * stepping each item along the direction. The show and change methods then forward one call to
 * every item. GzLightManager reaches the rows through its allLine list and reads the start and end
 * colours.
 */
using UnityEngine;
using System.Collections.Generic;

public class GzLightLine : MonoBehaviour {
	
	public int line_start_light_type;//该行灯开始的状态，0代表黄，1代表紫
	public List<GzLightItem> allItem=new List<GzLightItem>();//该行所有的画点
	/// <summary>
	/// These follow the DICT_TYPE order, but initGO compares against the enum rather than these
	/// constants.
	/// </summary>
	public const int DT_DOWN   = 0;
	public const int DT_UP    = 1;
	public const int DT_LEFT   = 2;
	public const int DT_RIGHT   = 3;
	public int len;//该行长度
	public GameObject path;//父母
	public DICT_TYPE dict;

	/// <summary>
	/// This only stores the values; no items exist until initGO runs.
	/// </summary>
	public void setInit( int _startLightType,DICT_TYPE _dict,int _len)
	{
		line_start_light_type = _startLightType;
		dict                               =_dict;
		len                                 =_len;


	}

	/// 获取该行最后一个灯的灯光类型
	public int getLineEndLightType()
	{
		// The last light has index len-1: an odd count ends on the start colour, an even count on
		// the other one, e.g. start 0, len 5 gives 0.
		if(len%2==1)
		{
			return line_start_light_type;
		}

		return (line_start_light_type+1)%GzLightManager.MAX_LIGHT_TYPE;
	}
	
	// Update is called once per frame
	public bool run=false;
	public bool destroyAll=false;
	/// <summary>
	/// run and destroyAll are inspector triggers that clear themselves, so each tick of a box acts
	/// once.
	/// </summary>
	public void Update () {
		if(run)
		{
			run = false;
			runLogic();
		}

		if(destroyAll)
		{
			destroyAll = false;
			destroyAllLogic();
		}
	}



	public void destroyAllLogic()
	{
		if (allItem != null) {
			for( int i=0;i<allItem.Count;i++)
			{
				if(allItem[i]==null)
				{
					continue;
				}
				GameObject.Destroy(allItem[i].gameObject);
			}
		}


		// The list is cleared after destroying so later broadcast loops never reach destroyed
		// items. The null check skips entries that are already gone.
		allItem.Clear();

	}

	public void runLogic()
	{

		Debug.LogError("赋初值" + line_start_light_type + ":" + dict + ":" + len);
		// The current field values are re-applied and then built. initGO appends without clearing,
		// so running twice without destroyAll doubles the row.
		setInit( line_start_light_type, dict, len);
		initGO();
	}
	
	//初始化画点
	public void initGO()
	{
		GameObject go   = null;
		Vector3 position= new Vector3();
		Debug.Log("要生成" + len + "个");

		for( int i=0;i<len;i++)
		{
			// GzLightManager.instance must already be set (its OnEnable or Start), or this
			// dereferences null.
			go = NGUITools.AddChild( path,GzLightManager.instance.YelloGO.gameObject);
			position = new Vector3();
			// Item i sits itemWidth*i from path's origin along dict. For example, DT_LEFT with
			// itemWidth 36 and i=2 gives x=-72.
			if(dict==DICT_TYPE.DT_RIGHT)
			{
				position.x+=GzLightManager.instance.itemWidth*i;
			}else if(dict==DICT_TYPE.DT_LEFT)
			{
				position.x-=GzLightManager.instance.itemWidth*i;
			}else if(dict==DICT_TYPE.DT_UP)
			{
				position.y+=GzLightManager.instance.itemWidth*i;
			}else if(dict==DICT_TYPE.DT_DOWN)
			{
				position.y-=GzLightManager.instance.itemWidth*i;
			}



			GzLightItem item = go.GetComponent<GzLightItem>();
			Debug.Log("第" + i + "个坐标是" + position.ToString());
			go.transform.localPosition =position;
			// The type passed grows by one per item from the row's start value.
			item.showType(line_start_light_type+i);
			allItem.Add(item);
		}
	}


	public void change()
	{
		for( int i=0;i<allItem.Count;i++)
		{
			allItem[i].change();
		}
	}

	public void changeShow(){
		for( int i=0;i<allItem.Count;i++)
		{
			allItem[i].changeShow();
		}
	}


	public void showYellow(){
		for( int i=0;i<allItem.Count;i++)
		{
			allItem[i].showYellow();
		}
	}

	public void showPurple(){
		for( int i=0;i<allItem.Count;i++)
		{
			allItem[i].showPurple();
		}
	}


	public void showAll(){
		for( int i=0;i<allItem.Count;i++)
		{
			allItem[i].showAll();
		}
	}


	public void hideAll(){
		for( int i=0;i<allItem.Count;i++)
		{
			allItem[i].hideAll();
		}
	}

	/// <summary>
	/// Only purple items are refreshed, so a sprite swap made by GzLightManager.setLightType
	/// reaches just those.
	/// </summary>
	public void refreshAllLight()
	{
		for( int i=0;i<allItem.Count;i++)
		{
			if(allItem[i].lightType==GzLightManager.LightType_PURPLE)
			{
				allItem[i].refresh();
			}
		}
	}
}
