using UnityEngine;

/// <summary>
/// The quest bar shown while no product is under way: the current task of 20_Quest with its
/// progress and reward. A finished task is tapped to take its reward; the change animation
/// (QuestAnimation) then brings the next task. With no task, a timer counts down to the next one.
/// </summary>
public class QuestUI : MonoBehaviour
{
    public GameObject btn_Quest;

    public GameObject go_Quest;
    public UILabel lb_Name;
    public UILabel lb_Count;
    public UISprite sp_Filled;
    public UILabel lb_Reward;
    public GameObject go_Done;

    public GameObject go_None;
    public UILabel lb_Timer;

    public QuestAnimation ani_Quest;

    /// <summary>
    /// Seconds of play, counted by RefreshTimer, from the end of a daily, repeat or yearly task to
    /// the next one.
    /// </summary>
    private int QuestWaitTime = 60;
    private int m_WaitTime = 0;

    public void Show()
    {
        UIEventListener.Get(btn_Quest).onClick = Onclick;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called every second of play by GameEventManager. Only counts while there is no task; at
    /// zero the change animation plays, and its event brings the next task.
    /// </summary>
    public void RefreshTimer()
    {
        if (m_WaitTime <= 0)
            return;

        m_WaitTime--;
        lb_Timer.text = Singleton<UtilityTools>.Instance.MakeTimeFromSecond(m_WaitTime);

        if (m_WaitTime == 0)
        {
            ani_Quest.gameObject.SetActive(true);
        }
    }

    public void SetQuestUI()
    {
        ani_Quest.gameObject.SetActive(false);
        m_WaitTime = 0;

        go_Quest.SetActive(true);
        go_None.SetActive(false);

        QuestData data = GetData();
        lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI);

        lb_Reward.text = string.Empty;
        if (data.reward_Gold > 0)
        {
            lb_Reward.text += "[999900]" + data.reward_Gold.ToString("N0") + Singleton<TableDataManager>.Instance.GetLocalizeText(105) + "[-]";
        }
        if (data.reward_Cash > 0)
        {
            lb_Reward.text += "[ff2222]" + data.reward_Cash.ToString("N0") + Singleton<TableDataManager>.Instance.GetLocalizeText(106) + "[-]";
        }

        Refresh();
    }

    /// <summary>
    /// After a daily, repeat or yearly task: no task until the timer runs out.
    /// </summary>
    public void SetQuestUI_None()
    {
        SetQuestUI_None_Init();
    }

    /// <summary>
    /// A company that comes in with no task waits the full time for its next one.
    /// </summary>
    public void SetQuestUI_None_Init()
    {
        ani_Quest.gameObject.SetActive(false);
        go_Quest.SetActive(false);
        go_None.SetActive(true);

        m_WaitTime = QuestWaitTime;
        lb_Timer.text = Singleton<UtilityTools>.Instance.MakeTimeFromSecond(m_WaitTime);
    }

    public void Refresh()
    {
        QuestData data = GetData();
        int count = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TaskParam;

        lb_Count.text = count + " / " + data.endCount;
        sp_Filled.fillAmount = count / (float)data.endCount;
        go_Done.SetActive(count >= data.endCount);
    }

    /// <summary>
    /// The current task's row: TaskOriginID indexes 20_Quest, as in QuestManager.
    /// </summary>
    QuestData GetData()
    {
        return Singleton<TableDataManager>.Instance.m_QuestData[Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TaskOriginID];
    }

    void Onclick(GameObject go)
    {
        if (btn_Quest == go)
        {
            // Only a finished task can be taken, and only once: the animation stays on until the
            // next task replaces it.
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TaskOriginID == -1 || ani_Quest.gameObject.activeSelf)
                return;

            QuestData data = GetData();
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TaskParam < data.endCount)
                return;

            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<CompanyManager>.Instance.AddGoods(data.reward_Gold, data.reward_Cash, 0, 0);
            go_Done.SetActive(false);
            ani_Quest.gameObject.SetActive(true);
        }
    }
}
