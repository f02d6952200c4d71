/// <summary>
/// Pairs a prop id with a held count; GetPropDicItem looks the id up in the prop table.
/// </summary>
public class PropVarDataItem
{
		public int propId;//道具id
		public int propNum;//道具个数

		public PropVarDataItem ()
	{
	}
		//获取道具物料表内容
		public PropDicItem GetPropDicItem ()
	{
		return PropDicDataManager.Instance.getPropDicItemOfKey (this.propId);
	}
}
