/*
 * Fills one reward cell with a prop's icon and a label of the name followed by x and the count,
 * using children cached in Awake.
 */
using UnityEngine;

public class RewardItem : MonoBehaviour
{
	private UISprite itemBord;
	private UISprite itemIcon;
	private UILabel itemName;
	private PropDicItem propItem;
	
	void Awake ()
	{
		this. InitComponent ();
	}
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	private void InitComponent ()
	{
		itemBord = this.transform.Find ("ItemBord").GetComponent<UISprite> ();
		itemIcon = this.transform.Find ("ItemIcon").GetComponent<UISprite> ();
		itemName = this.transform.Find ("ItemName").GetComponent<UILabel> ();
	}
	
	public void SetPropGirdItem (RewardGirdItem girdItem)
	{
		// propItem is stored before the null check, so a null row clears it and leaves the widgets
		// unchanged. MakePixelPerfect sizes the icon to its sprite.
		PropDicItem localPropItem = girdItem.GetPropDicItem ();
		int num = girdItem.propNum;
		this.propItem = localPropItem;
		if (localPropItem == null) {
			return;
		}
		this.itemIcon.spriteName = localPropItem.propSprite;
		this.itemIcon.MakePixelPerfect ();
		this.itemName.text = localPropItem.propName + "x" + num;
	}
}
