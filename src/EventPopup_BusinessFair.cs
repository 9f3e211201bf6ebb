/*
 * Runs the trade-fair event popup and pays out its reward. Init wires all eight buttons to one
 * click handler and fills the labels, formatting booth prices from rows 1 to 3 of
 * m_Event_BusinessData. Init must run before Show, because Refresh poses the character that Init
 * instantiates. Each stage change goes through ButtonSetOn, and choosing the join or a booth
 * charges any price and stores the roll in reward. Hide checks btn_Close to tell whether that roll
 * was revealed, and the canClose flag blocks Hide between Accept and Result.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Each member's numeric value is the amount granted, and the Gold and Cash amounts never coincide.
/// The value is cast to int for payment and display, while the currency is decided by naming the
/// four Cash members, both in GetRewardText and in GetReward, so a new Cash member must be added to
/// both.
/// </summary>
public enum BusinessReward
{
    Gold_1000 = 1000,
    Gold_2000 = 2000,
    Gold_3000 = 3000,
    Gold_4000 = 4000,
    Gold_5000 = 5000,
    Gold_10000 = 10000,
    Gold_30000 = 30000,
    Gold_50000 = 50000,
    Gold_100000 = 100000,
    Gold_250000 = 250000,
    Gold_500000 = 500000,
    Gold_750000 = 750000,
    Gold_1000000 = 1000000,
    Cash_3 = 3,
    Cash_5 = 5,
    Cash_10 = 10,
    Cash_15 = 15,
}

/// <summary>
/// Trade-fair popup flow: YesNo, then Select (join free or pay for a booth), then Result, then
/// Close. The reward is rolled on selection and only granted when the popup hides after Close.
/// </summary>
public class EventPopup_BusinessFair : Popup
{
    public enum eButtonType
    {
        YesNo,
        Select,
        Result,
        Close,
    }

    public UILabel lb_Title;
    public GameObject btn_Accept;
    public GameObject btn_Cancel;
    public GameObject btn_Join;
    public GameObject btn_PPT;
    public GameObject btn_Model;
    public GameObject btn_Celeb;
    public GameObject btn_Result;
    public GameObject btn_Close;
    public UILabel lb_Accept;
    public UILabel lb_Cancel;
    public UILabel lb_Join;
    public UILabel lb_PPT;
    public UILabel lb_Model;
    public UILabel lb_Celeb;
    public UILabel lb_Result;
    public UILabel lb_Close;

    public LabelText lt_Say;
    public GameObject CharacterPos;
    public GameObject CharacterPrefab;
    private UI_Character ui_Character;

    /// <summary>
    /// Refresh and the Result click set it true, and Accept sets it false.
    /// </summary>
    private bool canClose = false;
    
    private float SayTime = 0.0f;
    public UISprite sp_Say;
    /// <summary>
    /// The roll that Hide grants once its result has been shown; a declined fair pays nothing.
    /// </summary>
    private BusinessReward reward = BusinessReward.Gold_1000;

    /// <summary>
    /// Frame of the speech bubble, cycled 1, 2, 3, 1 by Update and appended by SetSaySprite to form
    /// the sprite name.
    /// </summary>
    private int SayIndex = 1;

    /// <summary>
    /// Indexed by OnBG: 4 for the opening, 0 for the free join and 1 to 3 for the paid booths, so
    /// the list needs at least five entries.
    /// </summary>
    public List<GameObject> li_BG = new List<GameObject>();
    
    private void SetSaySprite(int nIndex)
    {
        sp_Say.spriteName = "Say_0" + nIndex.ToString();
    }


    void Update()
    {
        // Accumulates frame time; every 0.4 seconds the bubble steps to the next of three frames,
        // so a full cycle takes 1.2 seconds.
        SayTime += Time.deltaTime;

        if (SayTime >= 0.4f)
        {   
            SayTime = 0.0f;
            SayIndex++;
            if (SayIndex > 3)
                SayIndex = 1;

            SetSaySprite(SayIndex);


        }
    }

    public void Init()
    {
        UIEventListener.Get(btn_Accept).onClick = Onclick;
        UIEventListener.Get(btn_Cancel).onClick = Onclick;
        UIEventListener.Get(btn_Join).onClick = Onclick;
        UIEventListener.Get(btn_PPT).onClick = Onclick;
        UIEventListener.Get(btn_Model).onClick = Onclick;
        UIEventListener.Get(btn_Celeb).onClick = Onclick;
        UIEventListener.Get(btn_Result).onClick = Onclick;
        UIEventListener.Get(btn_Close).onClick = Onclick;

        lb_Accept.text = TableDataManager.Instance.GetLocalizeText(192);
        lb_Cancel.text = TableDataManager.Instance.GetLocalizeText(193);
        lb_Join.text = TableDataManager.Instance.GetLocalizeText(201);
        lb_PPT.text = string.Format(TableDataManager.Instance.GetLocalizeText(198), TableDataManager.Instance.m_Event_BusinessData[1].price);
        lb_Model.text = string.Format(TableDataManager.Instance.GetLocalizeText(199), TableDataManager.Instance.m_Event_BusinessData[2].price);
        lb_Celeb.text = string.Format(TableDataManager.Instance.GetLocalizeText(200), TableDataManager.Instance.m_Event_BusinessData[3].price);
        lb_Result.text = TableDataManager.Instance.GetLocalizeText(13);
        lb_Close.text = TableDataManager.Instance.GetLocalizeText(13);
        lb_Title.text = TableDataManager.Instance.GetLocalizeText(208);
        
		GameObject go = Singleton<UtilityTools>.Instance.Instantiate_Parent(CharacterPrefab, CharacterPos);
        ui_Character = go.GetComponent<UI_Character>();
    }

    public void Refresh()
    {
        lt_Say.SetText(TableDataManager.Instance.GetLocalizeText(202));
        ButtonSetOn(eButtonType.YesNo);
        ui_Character.SetEventCharacter(SawonID.WangIngeo, FaceKind.Default, "500_Baked");
        ui_Character.ChangeCostume(14110);
        OnBG(4);

        // Closing is allowed in the YesNo stage, so Cancel can dismiss the fair at no cost.
        canClose = true;
    }

    public override void Show()
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp);
        base.Show();
        Refresh();
    }

    public override void Hide()
    {
        if (!canClose)
            return;

        // The fair flag is cleared on every allowed hide, paid or declined, and the event button
        // is refreshed so its badge drops the fair.
        Singleton<GameEventManager>.Instance.isBusiness = false;
        Singleton<GameEventManager>.Instance.CheckEventButton();
        // The reward of a fair taken part in (its result shown) is granted after the popup hides
        // and before the day is saved to the server, so the saved state includes the reward.
        base.Hide();
        if (btn_Close.activeSelf)
            GetReward(reward);
        Singleton<NetworkManager>.Instance.Req_Company_Put_Day();
    }

    void Onclick(GameObject go)
    {
        if (btn_Accept == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            lt_Say.SetText(TableDataManager.Instance.GetLocalizeText(203));
            ButtonSetOn(eButtonType.Select);
            // From here until Result, Hide does nothing, so the booth choice cannot be abandoned
            // midway.
            canClose = false;
        }
        else if (btn_Cancel == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);

            Hide();
        }
        else if (btn_Join == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<SoundManager>.Instance.PlaySound(SoundType.PepleSay);
            
            ui_Character.EquipBF();
			ui_Character.ChangeAnimation("602_Baked");
            // The free join uses background 0 and reward row 0 and takes no gold, unlike
            // SelectPlace.
            OnBG(0);
			reward = CheckReward(0);
			lt_Say.SetText(TableDataManager.Instance.GetLocalizeText(209));
			ButtonSetOn(eButtonType.Result);
			
        }
        else if (btn_PPT == go)
        {
            SelectPlace(1, 204);
        }
        else if (btn_Model == go)
        {
            SelectPlace(2, 205);
        }
        else if (btn_Celeb == go)
        {
            SelectPlace(3, 206);
        }
        else if (btn_Result == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<SoundManager>.Instance.StopSound(SoundType.PepleSay);
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion);
            
            ui_Character.ManUnEquip();
			ui_Character.ChangeFace(12001);
			ui_Character.ChangeAnimation("600_Baked");
			// The reward rolled at selection is only displayed here; Hide pays it out later.
			lt_Say.SetText(string.Format(TableDataManager.Instance.GetLocalizeText(207), GetRewardText(reward)));
			ButtonSetOn(eButtonType.Close);
			canClose = true;
        }
        else if (btn_Close == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Hide();
        }
    }

    /// <summary>
    /// nIndex is both the background index and the m_Event_BusinessData row, so that row's price is
    /// deducted as negative gold before rolling on the same row's reward table. sayText is the
    /// localize id of the booth's line. The booth buttons that lead here are shown only when
    /// CheckHaveGold passed for the same row.
    /// </summary>
    private void SelectPlace(int nIndex, int sayText)
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
        Singleton<SoundManager>.Instance.PlaySound(SoundType.PepleSay);
        
        ui_Character.EquipBF();
		ui_Character.ChangeAnimation("602_Baked");
        OnBG(nIndex);
		Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -TableDataManager.Instance.m_Event_BusinessData[nIndex].price);
        reward = CheckReward(nIndex);
		lt_Say.SetText(TableDataManager.Instance.GetLocalizeText(sayText));
		ButtonSetOn(eButtonType.Result);
    }

    /// <summary>
    /// Exactly one stage's buttons are active after each call. Only Select gates its buttons: the
    /// free join is always offered, and each paid booth appears only if the player can afford it.
    /// </summary>
    public void ButtonSetOn(eButtonType type)
    {
        switch (type)
        {
            case eButtonType.YesNo:
                btn_Accept.SetActive(true);
                btn_Cancel.SetActive(true);

                btn_Join.SetActive(false);
                btn_PPT.SetActive(false);
                btn_Model.SetActive(false);
                btn_Celeb.SetActive(false);
                btn_Result.SetActive(false);
                btn_Close.SetActive(false);
                break;
            case eButtonType.Select:
                btn_Accept.SetActive(false);
                btn_Cancel.SetActive(false);

                btn_Join.SetActive(true);
                btn_PPT.SetActive(CheckHaveGold(1));
                btn_Model.SetActive(CheckHaveGold(2));
                btn_Celeb.SetActive(CheckHaveGold(3));
                btn_Result.SetActive(false);
                btn_Close.SetActive(false);
                break;
            case eButtonType.Result:
                btn_Accept.SetActive(false);
                btn_Cancel.SetActive(false);

                btn_Join.SetActive(false);
                btn_PPT.SetActive(false);
                btn_Model.SetActive(false);
                btn_Celeb.SetActive(false);
                btn_Result.SetActive(true);
                btn_Close.SetActive(false);
                break;
            case eButtonType.Close:
                btn_Accept.SetActive(false);
                btn_Cancel.SetActive(false);

                btn_Join.SetActive(false);
                btn_PPT.SetActive(false);
                btn_Model.SetActive(false);
                btn_Celeb.SetActive(false);
                btn_Result.SetActive(false);
                btn_Close.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Weighted roll out of 1000: the weights in the row's dic_Reward are summed in the
    /// dictionary's enumeration order, and the first key whose running total exceeds the roll wins.
    /// With weights 600, 300 and 100, a roll of 750 fails at the first (750 &lt; 600 is false) and
    /// stops at the second (750 &lt; 900). If the weights sum to less than 1000 and the roll lands
    /// above their total, the result falls back to Gold_1000.
    /// </summary>
    private BusinessReward CheckReward(int nSelect)
    {
        int nRandom = Random.Range(0, 1000);

        int nTemp = 0;

        BusinessReward reward = BusinessReward.Gold_1000;

        foreach (KeyValuePair< BusinessReward, int> pair in TableDataManager.Instance.m_Event_BusinessData[nSelect].dic_Reward)
        {
            nTemp += pair.Value;
            if (nRandom < nTemp)
            {
                reward = pair.Key;
                break;
            }
        }

        return reward;
    }
    
    /// <summary>
    /// Builds NGUI colour-tagged text: the amount cast from the enum value, then localize text 106
    /// for Cash or 105 for gold, closed by [-]. For example, Cash_10 yields [ff2222], then 10, then
    /// text 106, then [-].
    /// </summary>
    private string GetRewardText( BusinessReward Reward)
    {
        string reText = string.Empty;

        if( Reward == BusinessReward.Cash_3
            || Reward == BusinessReward.Cash_5
            || Reward == BusinessReward.Cash_10
            || Reward == BusinessReward.Cash_15)
        {
            reText += "[ff2222]";
            reText += ((int)Reward);
            reText += TableDataManager.Instance.GetLocalizeText(106);
            reText += "[-]";
        }
        else
        {
            reText += "[999900]";
            reText += ((int)Reward);
            reText += TableDataManager.Instance.GetLocalizeText(105);
            reText += "[-]";
        }

        return reText;
    }

    /// <summary>
    /// Adds the amount to Cash for the four Cash members and to Gold for every other value,
    /// including the Gold_1000 fallback.
    /// </summary>
    private void GetReward(BusinessReward Reward)
    {
        if (Reward == BusinessReward.Cash_3
            || Reward == BusinessReward.Cash_5
            || Reward == BusinessReward.Cash_10
            || Reward == BusinessReward.Cash_15)
        {
			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Cash, (int)Reward);
        }
        else
        {
			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, (int)Reward);
        }
    }

    /// <summary>
    /// Money must strictly exceed the row's price, so a player holding exactly the price does not
    /// see that booth button.
    /// </summary>
    private bool CheckHaveGold( int nSelect )
    {
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Money > TableDataManager.Instance.m_Event_BusinessData[nSelect].price)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hides every background before showing the chosen one, so exactly one stays visible; an index
    /// outside li_BG throws after all of them have been hidden.
    /// </summary>
    private void OnBG(int index)
    {
        for (int i = 0; i < li_BG.Count; ++i)
        {
            li_BG[i].SetActive(false);
        }
        li_BG[index].SetActive(true); 
    }
}
