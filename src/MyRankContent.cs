/*
 * Fills one row of a sales ranking from a sales record and the product entry whose id matches it.
 * Refresh_Timer can be called again on its own to update the timer text and progress bar.
 */
using UnityEngine;

public class MyRankContent : MonoBehaviour {
	SalesInfo info;
	public UILabel lb_ItemName;
	public UILabel lb_Sales;
	public UILabel lb_GetGold;
	public UISprite sp_Fill;
	public UISprite sp_Icon;

	private ProductItem data;
	
	public void Refresh(SalesInfo _info)
	{
		info = _info;

		// A missing product is logged and its row is left as it is.
		data = Singleton<TableDataManager>.Instance.m_ProductItem.Find((ProductItem r) => { return r.id == _info.itemId; });

		if (data == null)
		{
			Debug.LogError("상품 데이터를 못찼음");
			return;
		}

		lb_Sales.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(93), info.sales_count);		
		lb_GetGold.text = info.sales.ToString("N0");

		sp_Icon.spriteName = data.iconName;

		Refresh_Timer();
	}
	
	public void Refresh_Timer()
	{
		// Does nothing until Refresh has found a product.
		if (data == null)
			return;
		lb_ItemName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI) + " [ff9900] " + Singleton<UtilityTools>.Instance.MakeTimeFromSecond(info.endTime, info.time); 

		// Fraction of elapsed time, e.g. time 30 of endTime 120 gives a fill of 0.25.
		sp_Fill.fillAmount = info.time / (float)info.endTime;
	}
}
