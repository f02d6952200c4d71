/*
 * Shows queued text messages one at a time: Update calls logic each frame, which takes the oldest
 * queued item when none is showing, puts it on the label and shows the background, hides the
 * background after HIDE_ShowTime and frees the slot after MAX_ShowTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class BroadcastItem
{
	public string text;
}

public class Broadcast : MonoBehaviour
{
	public static Broadcast instance = null;
    List<BroadcastItem> list = new List<BroadcastItem>();
    public BroadcastItem curItem = null;
    public float showTime = 0;				
    public UILabel lbl = null;
    public GameObject back = null;


    /// <summary>
    /// With the defaults the background hides at 2.8 s and the next message can start once 3 s have
    /// passed, leaving about a 0.2 s gap.
    /// </summary>
    public float HIDE_ShowTime = 2.8f;				
    public float MAX_ShowTime  = 3;				
	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{	

	}
	
	// Update is called once per frame
	void Update ()
	{
		logic ();
	}

	public void clearData()
	{
		list.Clear ();
	}

	public void addItem(BroadcastItem bi)
	{
		list.Add(bi);
	}

	public void logic()
	{
		if (curItem == null && list.Count > 0) 
		{
			curItem = list[0];
			list.RemoveAt(0);
			showTime = 0;				

			lbl.text = curItem.text;
			back.SetActive(true);
		}

		if (curItem != null) 
		{
			showTime += Time.deltaTime;
			if (showTime >= MAX_ShowTime) 
			{
				curItem = null;
			}
			else if (showTime >= HIDE_ShowTime) 
			{
				back.SetActive(false);
			}
		}
	}


    /**
     * 击杀广播
     */


    public void AddMessage(PlayerEvent mainRole , PlayerEvent targetRole)
    {

		BroadcastItem item = new BroadcastItem();
		item.text = mainRole.name+"["+mainRole.getTitle()+"]"+"击杀了"+targetRole.name+"["+targetRole.getTitle()+"]";
		list.Add (item);
    }

}
