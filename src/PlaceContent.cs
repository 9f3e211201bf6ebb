using UnityEngine;

/// <summary>
/// One sale place row of Sell_SelectPlaceUI: its icon and name, covered when isBlock is set (the
/// company does not own it).
/// </summary>
public class PlaceContent : MonoBehaviour
{
	public SellPlace data;
	public UISprite sp_Icon;
	public UILabel lb_Name;
	public GameObject go_Block;

	public void Refresh(Sell_SelectPlaceUI parent, int nIndex, bool isBlock)
	{
		data = Singleton<TableDataManager>.Instance.m_SellPlace[nIndex];
		sp_Icon.spriteName = data.iconName;
		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI);
		go_Block.SetActive(isBlock);
	}
}
