/*
 * Offers a rank promotion for one staff member. Refresh reads the next rank's row from
 * m_EducationCost and shows its name and a gold cost. Confirming checks years served and gold,
 * deducts the cost, adds the class's rank-up stat gains into AddStat and sends two server updates
 * in sequence. Del_RankUp runs after the first update, and Del_EndRankUp after the second rebuilds
 * the desk, plays the stat animation and opens the result popup. Refresh resets AddStat, so Show
 * must come before each rank-up.
 */
using UnityEngine;
using System.Linq;
using System;

public class RankUpPopup : Popup
{
    public UILabel lb_Title;

    public UILabel lb_NextRank;
    public UILabel lb_NextRankDesc;

    public UILabel lb_Cost;
    public UISprite sp_Cost;

    public UILabel lb_RankUp;
    public GameObject btn_RankUp;
    public GameObject btn_Close;

    public GameObject go_Noti;

    /// <summary>
    /// Set in Refresh and reused on click, so the gold charged equals the cost shown.
    /// </summary>
    long TrainingCost;

    EducationCost EducationData = new EducationCost();
    EducationCost NextEducationData = new EducationCost();

    SSIF data;
    SawonInfoPopup parentScp;

    SWST AddStat = new SWST();

    public void Init(SawonInfoPopup _parentScp)
    {
        parentScp = _parentScp;
        // EventListener
        UIEventListener.Get(btn_RankUp).onClick = new UIEventListener.VoidDelegate(Onclick);
        UIEventListener.Get(btn_Close).onClick = new UIEventListener.VoidDelegate(Onclick);

        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(72);
        lb_RankUp.text = Singleton<TableDataManager>.Instance.GetLocalizeText(65);

        go_Noti.SetActive(false);
    }

    public void Refresh(SSIF _data)
    {
        data = _data;

        EducationData = Singleton<TableDataManager>.Instance.m_EducationCost[data.Rank];
        TrainingCost = GetRankUpCost(data.Rank);

        AddStat.Init();

        NextEducationData = Singleton<TableDataManager>.Instance.m_EducationCost[data.Rank + 1];
        // When the next rank's row is null, Refresh stops after logging, so the name, description,
        // cost and marker keep their earlier values.
        if (NextEducationData == null)
        {
            Debug.LogError("해당 사원의 다음 직급 데이터가 없다!!");
            return;
        }
        lb_NextRank.text = Singleton<TableDataManager>.Instance.GetLocalizeText(NextEducationData.nameLI);
        lb_NextRankDesc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(257);

        Singleton<UtilityTools>.Instance.SetLabelColor(lb_Cost, 0, sp_Cost);
        lb_Cost.text = TrainingCost.ToString("N0");

        if(Singleton<QuestManager>.Instance.li_Noti.Exists(r => r == go_Noti))
        {
            if (Singleton<QuestManager>.Instance.isQuestSawon() == data.SawonTable.id)
            {
                go_Noti.SetActive(true);
            }
            else
            {
                go_Noti.SetActive(false);
            }
        }
    }

    public void Show(SSIF _data)
    {
        base.Show();
        Refresh(_data);
    }

    public void Onclick(GameObject go)
    {
        if (btn_RankUp == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

            // 승급 가능 여부 판단
            if (data.YearCnt < Singleton<TableDataManager>.Instance.m_EducationCost[data.Rank].cost.Count)
            {
                return;
            }

            // 돈 있는지?
            if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Gold, TrainingCost))
            {
                return;
            }
            // Gold is taken locally before the request is sent, not in its callback.
            Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -TrainingCost);

            // 스탯 설정
            CharacterClass classData = Singleton<TableDataManager>.Instance.m_CharacterClass[data.SawonTable.Class];

            // The gains are added onto AddStat, which Refresh cleared with Init, so they hold one
            // class row's rank-up values.
            AddStat.A_Plan += classData.rankUp_Plan;
            AddStat.B_Product += classData.rankUp_Product;
            AddStat.C_Social += classData.rankUp_Social;
            AddStat.D_Sale += classData.rankUp_Sale;
            AddStat.E_Night += classData.rankUp_Night;

            // 네트워크
            Singleton<NetworkManager>.Instance.Req_Sawon_Update_2(data.id, 1, AddStat, Del_RankUp);

            Hide();
        }
        else if(btn_Close == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
            Hide();
        }
    }

    /// <summary>
    /// Sends a second update with -(YearCnt - 1) and an empty SWST. For example, YearCnt 4 sends
    /// -3.
    /// </summary>
    void Del_RankUp()
    {
        // 네트워크
        int usedYears = data.YearCnt - 1;

        SWST stat = new SWST();

        Singleton<NetworkManager>.Instance.Req_Sawon_Update_1(data.id, -usedYears, stat, Del_EndRankUp);
    }

    void Del_EndRankUp()
    {
        // 네트워크 끝나고 사원 데스크 생성
        Sawon sawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Find(r => r.m_SSIF.id == data.id);
        if(sawon != null)
            sawon.SetDesk();

        // 스탯 상승 연출 시작
        parentScp.Start_StatUpAnimation(AddStat);

        Singleton<OfficeUI>.Instance.Popup_RankUp.Show(data, AddStat);
    }

    /// <summary>
    /// Adds the table's cost_RankUp to 500 times the square of the company ProductLevel. For
    /// example, cost_RankUp 1000 at level 3 gives 1000 + 9 × 500 = 5500.
    /// </summary>
    public long GetRankUpCost(eRank _data)
    {
        EducationCost educationCost = Singleton<TableDataManager>.Instance.m_EducationCost[_data];
        int x = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel;

        return educationCost.cost_RankUp + ((x * x) * 500);
    }
}
