using UnityEngine;

/// <summary>
/// The company of the year award, opened from the event button. The company's best sales record
/// wins one of the three awards, paid from the row of 22_AwardReward for its product level when the
/// popup closes; a company with no sales yet sees a rival from the event tables win.
/// </summary>
public class EventPopup_Award : Popup
{
    public enum eAwardType
    {
        Popular,
        Best,
        Sales,
    }

    public UILabel lb_Title;
    public UILabel lb_Desc;
    public UILabel lb_Winner;
    public UILabel lb_Reward;
    public UILabel lb_Confirm;
    public GameObject btn_Confirm;

    private long m_RewardGold = 0;

    public override void Show()
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp);
        base.Show();

        // Cleared as soon as it opens, so the event button stops offering the award.
        Singleton<GameEventManager>.Instance.isAward = false;
        Singleton<GameEventManager>.Instance.CheckEventButton();

        UIEventListener.Get(btn_Confirm).onClick = Onclick;
        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_EventData[eEventType.Award].nameLI);
        lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_EventData[eEventType.Award].eventDescLI);

        m_RewardGold = 0;
        lb_Reward.text = string.Empty;

        CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        if (info.List_SalesInfo.Count == 0)
        {
            int company = Random.Range(0, Singleton<TableDataManager>.Instance.m_Event_CompanyData.Count);
            int product = Random.Range(0, Singleton<TableDataManager>.Instance.m_Event_ProductData.Count);
            lb_Winner.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(214),
                Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_Event_CompanyData[company].nameLI),
                Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_Event_ProductData[product].nameLI));
            return;
        }

        SalesInfo best = info.GetHighScore();
        ProductItem item = Singleton<TableDataManager>.Instance.m_ProductItem.Find(r => r.id == best.itemId);
        eAwardType award = (eAwardType)Random.Range(0, 3);
        AwardReward row = Singleton<TableDataManager>.Instance.m_AwardReward.Find(r => r.level == info.ProductLevel);

        switch (award)
        {
            case eAwardType.Popular:
                m_RewardGold = row.popular;
                break;
            case eAwardType.Best:
                m_RewardGold = row.best;
                break;
            case eAwardType.Sales:
                m_RewardGold = row.sales;
                break;
        }

        // Award names are localize texts 210 to 212, in the order of eAwardType.
        lb_Winner.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(213),
            info.Company_Name,
            Singleton<TableDataManager>.Instance.GetLocalizeText(item.nameLI),
            Singleton<TableDataManager>.Instance.GetLocalizeText(210 + (int)award));
        lb_Reward.text = "[999900]" + m_RewardGold.ToString("N0") + Singleton<TableDataManager>.Instance.GetLocalizeText(105) + "[-]";
    }

    /// <summary>
    /// The prize is paid as the popup closes, then the day is saved, as the business fair does.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        if (m_RewardGold > 0)
        {
            Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, m_RewardGold);
            m_RewardGold = 0;
        }
        Singleton<NetworkManager>.Instance.Req_Company_Put_Day();
    }

    void Onclick(GameObject go)
    {
        if (btn_Confirm == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Hide();
        }
    }
}
