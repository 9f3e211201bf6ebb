using UnityEngine;

/// <summary>
/// The company of the year award, opened from the event button. It names the year's company and
/// product (8-1_Event_CompanyOfYear_Company, 8-2_Event_CompanyofYear_Product), and the company wins
/// one of the three prizes of 22_AwardReward's row for its product level, paid when the popup closes.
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

        UIEventListener.Get(btn_Confirm).onClick = Onclick;
        TableDataManager TDM = Singleton<TableDataManager>.Instance;
        CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        lb_Confirm.text = TDM.GetLocalizeText(13);
        lb_Title.text = TDM.GetLocalizeText(TDM.m_EventData[eEventType.Award].nameLI);
        lb_Desc.text = TDM.GetLocalizeText(TDM.m_EventData[eEventType.Award].eventDescLI);

        int company = Random.Range(0, TDM.m_Event_CompanyData.Count);
        int product = Random.Range(0, TDM.m_Event_ProductData.Count);
        lb_Winner.text = string.Format(TDM.GetLocalizeText(213),
            TDM.GetLocalizeText(TDM.m_Event_CompanyData[company].nameLI), TDM.GetLocalizeText(TDM.m_Event_ProductData[product].nameLI));

        eAwardType award = (eAwardType)Random.Range(0, 3);
        AwardReward row = TDM.m_AwardReward.Find(r => r.level == info.ProductLevel);
        m_RewardGold = 0;
        if (row != null)
        {
            switch (award)
            {
                case eAwardType.Popular: m_RewardGold = row.popular; break;
                case eAwardType.Best: m_RewardGold = row.best; break;
                case eAwardType.Sales: m_RewardGold = row.sales; break;
            }
        }

        // Award names are localize texts 210 to 212, in the order of eAwardType.
        lb_Reward.text = string.Format(TDM.GetLocalizeText(214), info.Company_Name, TDM.GetLocalizeText(210 + (int)award),
            "[999900]" + m_RewardGold.ToString("N0") + TDM.GetLocalizeText(105) + "[-]");
    }

    /// <summary>
    /// As the business fair's: the flag is cleared, the prize paid, then the day saved.
    /// </summary>
    public override void Hide()
    {
        Singleton<GameEventManager>.Instance.isAward = false;
        Singleton<GameEventManager>.Instance.CheckEventButton();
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
