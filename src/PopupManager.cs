using UnityEngine;

/// <summary>
/// Holds the popups that every screen opens: notices, warnings, confirmations, the loading
/// screens and the event popups.
/// </summary>
public class PopupManager : Singleton<PopupManager>
{
	public CheckPopup pop_Check;
	public WarningPopup pop_Warning;
	public YesNoPopup pop_YesNo;
	public GoToShopPopup pop_GoToShop;
	public UseGoodsPopup pop_UseGoods;
	public RewardPopup pop_RewardPopup;
	public RenamePopup pop_Rename;
	public LoadingPopup pop_LoadingPopup;
	public LoadingPopup pop_LoadingPopup2;
	public EndGamePopup pop_EndGame;
	public NoticePopup pop_NoticePopup;
	public ADPopup pop_AD;
	public BuyOfficePopup pop_BuyOffice;
	public BuyCostumePopup pop_BuyCostume;
	public EventPopup_BusinessFair pop_EventBusiness;
	public EventPopup_Normal pop_EventNormal;
	public EventPopup_Award pop_EventAward;
	public MoveNotice pop_MoveNotice;

	/// <summary>
	/// Called once from the main scene.
	/// </summary>
	public void Init()
	{
		pop_AD.Init();
		pop_EventBusiness.Init();
		pop_EventNormal.Init();
	}
}
