/*
 * Shows and settles the outcome of an MnA match. Refresh snapshots the company's TotalSales as the
 * gold payout and picks one of four outcomes. The choice depends on the sales comparison and on
 * whether the rival is already among the main contracts. Confirming sends a network request chosen
 * by that outcome, with EndMnA as its completion callback, or calls EndMnA directly after a
 * main-contract loss. EndMnA applies the payout, ends the MnA state, moves the parent product
 * screen to EndProduct and spawns a floating text for the outcome.
 */
using UnityEngine;

/// <summary>
/// Compares TotalSales against the matched rival's sales, shows win or lose, and sends the
/// result when confirmed.
/// </summary>
public class MnA_Result : MonoBehaviour {
    public ProductMakeUI parentScp;

    public UILabel lb_CompanyName_My;

    public UILabel lb_Sales_My;

    public UILabel lb_Sales_Value_My;

    public UILabel lb_CompanyName_Target;

    public UILabel lb_Sales_Target;

    public UILabel lb_Sales_Value_Target;

    public UILabel lb_ResultInfo;

    public UILabel lb_Confirm; 

    public GameObject btn_Confirm;

    public GameObject Win;

    public GameObject Lose;

    public GameObject go_TextAnim;

    /// <summary>
    /// Copy of TotalSales taken in Refresh; EndMnA pays exactly this amount in gold, so it reflects
    /// sales at display time rather than at confirmation.
    /// </summary>
    long GetMoney = 0;

    /// <summary>
    /// Non-null when the matched rival's name equals one of the company's main contracts, which
    /// selects the Main_ outcomes.
    /// </summary>
    Contractor FindTarget;

    /// <summary>
    /// Set by Refresh and read later by CheckWinOrLose and TextEffect, so Refresh must run before
    /// the confirm button is used.
    /// </summary>
    WinLoseType WinLoseResult;

    public enum WinLoseType
    {
        Normal_Win,
        Normal_Lose,
        Main_Win,
        Main_Lose,
    }
   
    public void Init() {
        UIEventListener.Get(btn_Confirm).onClick = Onclick;

        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
        lb_Sales_My.text = Singleton<TableDataManager>.Instance.GetLocalizeText(284);
        lb_Sales_Target.text = Singleton<TableDataManager>.Instance.GetLocalizeText(284);
    }

    public void Show() {
        Refresh();

        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void Refresh() {
        GetMoney = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TotalSales;
        // Matches by name only; if several main contracts share the rival's name, Find returns the
        // first.
        FindTarget = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_MainCont.Find(r2 => r2.name == Singleton<MnAUI>.Instance.MatchingTarget.name);
        // Strictly less-than: equal sales, such as 500 against 500, fall through to the win
        // branch.
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TotalSales < Singleton<MnAUI>.Instance.MatchingTarget.sales) {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.MnA_defeat);

            Win.SetActive(false);
            Lose.SetActive(true);
            if (FindTarget != null)
            {
                WinLoseResult = WinLoseType.Main_Lose;
                lb_ResultInfo.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(288), Singleton<MnAUI>.Instance.MatchingTarget.name);
            }
            else
            {
                WinLoseResult = WinLoseType.Normal_Lose;
                lb_ResultInfo.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(283), Singleton<MnAUI>.Instance.MatchingTarget.name, Singleton<TableDataManager>.Instance.GetLocalizeText(265));
            }
        }
        else {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion_001);
            Singleton<SoundManager>.Instance.PlaySound(SoundType.In_star);

            Win.SetActive(true);
            Lose.SetActive(false);
            if (FindTarget != null)
            {
                WinLoseResult = WinLoseType.Main_Win;
                lb_ResultInfo.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(287), Singleton<MnAUI>.Instance.MatchingTarget.name);
            }
            else
            {
                // A normal win formats message 283 with caption 267, while a normal loss uses the
                // same message with caption 265.
                lb_ResultInfo.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(283), Singleton<MnAUI>.Instance.MatchingTarget.name, Singleton<TableDataManager>.Instance.GetLocalizeText(267));
                WinLoseResult = WinLoseType.Normal_Win;
            }
        }

        lb_CompanyName_My.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name;
        lb_Sales_Value_My.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TotalSales.ToString("N0");
        lb_CompanyName_Target.text = Singleton<MnAUI>.Instance.MatchingTarget.name;
        lb_Sales_Value_Target.text = Singleton<MnAUI>.Instance.MatchingTarget.sales.ToString("N0");
    }

    void Onclick(GameObject go) {
        if (btn_Confirm == go) {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

            CheckWinOrLose();
        }
    }

    void CheckWinOrLose()
    {
        Contractor Target = Singleton<MnAUI>.Instance.MatchingTarget;
        switch (WinLoseResult)
        {
            case WinLoseType.Normal_Win:
                Singleton<NetworkManager>.Instance.Req_MnA_Ja_Put(Target, EndMnA);
                break;
            case WinLoseType.Normal_Lose:
                // The loss request passes 0 as an extra argument that the win request does not
                // take.
                Singleton<NetworkManager>.Instance.Req_MnA_Mo_Put(Target, 0, EndMnA);
                break;
            case WinLoseType.Main_Win:
                Singleton<NetworkManager>.Instance.Req_MnA_Mo_Del(Target.name, EndMnA);
                break;
            case WinLoseType.Main_Lose:
                // A loss against an existing main contract sends no request and finishes at once.
                EndMnA();
                break;
        }
    }

    void TextEffect()
    {
        switch (WinLoseResult)
        {
            case WinLoseType.Normal_Win:
                // Prefab is declared in this case, but all cases share the switch block's scope,
                // so later cases reuse the variable. Each text is parented under the friend button
                // at the same offset; only the localize id and the final flag differ by outcome.
                GameObject Prefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_TextAnim, Singleton<MainUI>.Instance.btn_Friend);
                Prefab.GetComponent<MoveText>().Show(413, new Vector3(0, -730, 0), Vector3.zero, true);
                break;
            case WinLoseType.Normal_Lose:
                Prefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_TextAnim, Singleton<MainUI>.Instance.btn_Friend);
                Prefab.GetComponent<MoveText>().Show(414, new Vector3(0, -730, 0), Vector3.zero, false);
                break;
            case WinLoseType.Main_Win:
                Prefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_TextAnim, Singleton<MainUI>.Instance.btn_Friend);
                Prefab.GetComponent<MoveText>().Show(415, new Vector3(0, -730, 0), Vector3.zero, true);
                break;
            case WinLoseType.Main_Lose:
                // No floating text follows a main-contract loss.
                break;
        }
    }

    void EndMnA()
    {
        // The grade-up result is read before SaveSalesRecord and the gold payout run.
        Singleton<OfficeUI>.Instance.Popup_MnAUp.isMnALevelUp = Singleton<CompanyManager>.Instance.CheckGradeUp();
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaveSalesRecord();
        // Gold is added on every outcome, since GetMoney is set from TotalSales whether the match
        // was won or lost.
        Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, GetMoney);
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MnA_State(false);
        Singleton<QuestManager>.Instance.CheckQuest_MnAStart();
        parentScp.ChangeStep(ProductStep.EndProduct);
        Hide();
        // The floating text is parented under MainUI's friend button rather than this panel, and
        // it is spawned after Hide.
        TextEffect();
    }
}
