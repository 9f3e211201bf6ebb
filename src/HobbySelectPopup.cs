/*
 * Shows a picker of five hobbies for a staff member and passes the chosen row index to a child
 * HobbyPopup. Each row gets its name and its stat gains from the hobby table. Init must run before
 * Show, because Show compares the quest target against parentScp's data. Show binds the child to
 * the current SSIF and keeps it hidden, then sets the notification marker only if the quest
 * manager lists it. When a stat choice comes back through Onclick_Chiled, the parent plays its
 * stat-up animation and this popup closes unless cheats are on.
 */
using UnityEngine;
using System.Collections.Generic;

public class HobbySelectPopup : Popup
{
    public UILabel lb_Title;
    public GameObject btn_Hobby_1;
    public GameObject btn_Hobby_2;
    public GameObject btn_Hobby_3;
    public GameObject btn_Hobby_4;
    public GameObject btn_Hobby_5;
    public GameObject btn_Close;
    public HobbyPopup hobbyPopup;

    /// <summary>
    /// Both label lists are filled by position, so label i always shows hobby table entry i, and
    /// neither list may be longer than m_HobbyData.
    /// </summary>
    public List<UILabel> lb_HobbyName = new List<UILabel>();
    public List<UILabel> lb_HobbyStat = new List<UILabel>();

    SawonInfoPopup parentScp;

    public GameObject go_Noti;

    public void Init(SawonInfoPopup _parentScp)
    {
        parentScp = _parentScp;

        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(85);

        for (int i = 0; i < lb_HobbyName.Count; i++)
        {
            lb_HobbyName[i].text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_HobbyData[i].nameLI);
        }
        for (int i = 0; i < lb_HobbyStat.Count; i++)
        {
            lb_HobbyStat[i].text = Get_HobbyStat_Text(i);
        }

        // EventListener
        UIEventListener.Get(btn_Hobby_1).onClick = new UIEventListener.VoidDelegate(Onclick);
        UIEventListener.Get(btn_Hobby_2).onClick = new UIEventListener.VoidDelegate(Onclick);
        UIEventListener.Get(btn_Hobby_3).onClick = new UIEventListener.VoidDelegate(Onclick);
        UIEventListener.Get(btn_Hobby_4).onClick = new UIEventListener.VoidDelegate(Onclick);
        UIEventListener.Get(btn_Hobby_5).onClick = new UIEventListener.VoidDelegate(Onclick);
        UIEventListener.Get(btn_Close).onClick = new UIEventListener.VoidDelegate(Onclick);

        // The marker starts hidden, and Show changes it only when the quest manager tracks it.
        go_Noti.SetActive(false);
    }

    public void Show(SSIF _data)
    {
        base.Show();

        // Init followed by Hide binds the child to this staff member's data but keeps it closed
        // until a hobby button opens it with an index.
        hobbyPopup.Init(this, _data);
        hobbyPopup.Hide();

        // If go_Noti is not in li_Noti, its state is left as it was, which after Init is hidden.
        if (Singleton<QuestManager>.Instance.li_Noti.Exists(r => r == go_Noti))
        {
            // The marker shows only when the quest's target id equals this staff member's table
            // id.
            if (Singleton<QuestManager>.Instance.isQuestSawon() == parentScp.getData().SawonTable.id)
            {
                go_Noti.SetActive(true);
            }
            else
            {
                go_Noti.SetActive(false);
            }
        }
    }

    /// <summary>
    /// All six buttons share this handler, which matches the clicked object against each field;
    /// buttons 1 to 5 open the child on hobby indices 0 to 4.
    /// </summary>
    public void Onclick(GameObject go)
    {
        if (btn_Hobby_1 == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            hobbyPopup.Show(0);
        }
        else if (btn_Hobby_2 == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            hobbyPopup.Show(1);
        }
        else if (btn_Hobby_3 == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            hobbyPopup.Show(2);
        }
        else if (btn_Hobby_4 == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            hobbyPopup.Show(3);
        }
        else if (btn_Hobby_5 == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            hobbyPopup.Show(4);
        }
        else if (btn_Close == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
            Hide();
        }
    }

    /// <summary>
    /// Adds one line for each non-zero stat in the fixed order Plan, Product, Social, Night, Sale,
    /// as localized name + "+" + value, with isFirst putting a newline only between lines. For
    /// example, Plan 3 and Social 2 with the rest 0 give "&lt;text 29&gt;+3\n&lt;text 32&gt;+2". If
    /// all five are 0, the result is an empty string.
    /// </summary>
    public string Get_HobbyStat_Text(int index)
    {
        string result = string.Empty;

        bool isFirst = true;

        if (Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Plan != 0)
        {
            if (!isFirst) { result += "\n"; }
            result += Singleton<TableDataManager>.Instance.GetLocalizeText(29) + "+" + Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Plan.ToString();
            isFirst = false;
        }
        if (Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Product != 0)
        {
            if (!isFirst) { result += "\n"; }
            result += Singleton<TableDataManager>.Instance.GetLocalizeText(31) + "+" + Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Product.ToString();
            isFirst = false;
        }
        if (Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Social != 0)
        {
            if (!isFirst) { result += "\n"; }
            result += Singleton<TableDataManager>.Instance.GetLocalizeText(32) + "+" + Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Social.ToString();
            isFirst = false;
        }
        if (Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Night != 0)
        {
            if (!isFirst) { result += "\n"; }
            result += Singleton<TableDataManager>.Instance.GetLocalizeText(30) + "+" + Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Night.ToString();
            isFirst = false;
        }
        if (Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Sale != 0)
        {
            if (!isFirst) { result += "\n"; }
            result += Singleton<TableDataManager>.Instance.GetLocalizeText(223) + "+" + Singleton<TableDataManager>.Instance.m_HobbyData[index].Hobby_Sale.ToString();
            isFirst = false;
        }

        return result;
    }

    public void Onclick_Chiled(SWST _addStat)
    {
        // 스탯 상승 연출 시작
        parentScp.Start_StatUpAnimation(_addStat);

        // With the cheat flag set, the popup stays open after a choice, so another hobby can be
        // picked right away.
        if(!Singleton<Cheat>.Instance.isUseCheat)
        {
            Hide();
        }
    }
}
