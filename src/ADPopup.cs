/*
 * Shows a panel of ad entries that each grant a reward after an ad is watched. Init wires the
 * close button, sets the labels and hands each entry in li_Contents this popup and its index. Show
 * records which goods type is the reward and refreshes the entries. Onclick_Chiled stores the
 * chosen index and starts an ad, or shows a warning if none is ready. GiveRewardAD then stamps
 * that entry's time and grants the reward for RewardType, so Show and Onclick_Chiled must both run
 * before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ADPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Close;

	public GameObject btn_Close;

	GoodsType RewardType;

	public List<ADContent> li_Contents = new List<ADContent>();

	/// <summary>
	/// Index into li_Contents set by the last Onclick_Chiled and read by GiveRewardAD.
	/// </summary>
	int selectAD = 0;
	int rw = 0;

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		
		lb_Title.text = Singleton< TableDataManager >.Instance.GetLocalizeText( 355 );
		lb_Close.text = Singleton< TableDataManager >.Instance.GetLocalizeText( 376 );

		for(var i = 0; i < li_Contents.Count; i++)
		{
			li_Contents[i].Init(this, i);
		}
	}
		
	public void Show(GoodsType type) 
	{
		base.Show();

		RewardType = type;

		RefreshTimer();
	}

	public void RefreshTimer()
	{
		if(gameObject.activeSelf == true)
		{
			for(var i = 0; i < li_Contents.Count; i++)
			{
				li_Contents[i].Refresh();
			}
		}

	}

	public void Onclick(GameObject go)
	{
		if(go == btn_Close)
		{
			Singleton< SoundManager >.Instance.PlaySound( SoundType.Click_002, false );
			Hide();
		}
	}

	public void Onclick_Chiled(int _nIndex)
	{
		Debug.LogWarning("Watch ADS : " + _nIndex);
		selectAD = _nIndex;

		// Without a ready ad the method returns early, so the loading popup only opens when an ad
		// was started.
		if (UnityAds_Manager.Instance.IsUnityAdsReady ()) {
			UnityAds_Manager.NotSkip_Ad_Show ();
        }
		else 
		{
            Singleton< PopupManager >.Instance.pop_Warning.Show( 420, 424 );
			return;
		}

		Singleton< PopupManager >.Instance.pop_LoadingPopup.Show();
	}

	public void GiveRewardAD()
	{

		li_Contents[selectAD].WatchAD_SetTime();

		GiveReward();
	}

	// 보상주는 곳
	void GiveReward()
	{
		// Cash grants 3 and Key grants 15, each with a reward popup. Gold and any other type grant
		// nothing, but the loading popup is hidden in every case.
		switch(RewardType)
		{
		case GoodsType.Cash:
			rw = 3;
			Singleton< CompanyManager >.Instance.AddGoods(GoodsType.Cash, rw, false);

			Singleton< PopupManager >.Instance.pop_RewardPopup.Show(GoodsType.Cash, 381, rw, Singleton< TableDataManager >.Instance.GetLocalizeText(407), null);
		break;
		
		case GoodsType.Gold:
		break;
		
		case GoodsType.Key:
			rw = 15;
			Singleton< CompanyManager >.Instance.AddGoods(GoodsType.Key, rw, false);

			Singleton< PopupManager >.Instance.pop_RewardPopup.Show(GoodsType.Key, 381, rw, Singleton< TableDataManager >.Instance.GetLocalizeText(407), null);
		break;
		}

		Singleton< PopupManager >.Instance.pop_LoadingPopup.Hide ();
	}
}
