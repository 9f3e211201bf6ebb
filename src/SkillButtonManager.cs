using UnityEngine;

/// <summary>
/// The skill buttons over the office during a plan (the plan skills) or a sale (the sale skills) of
/// 18_Skill: one a skill, shown once the product level has opened it. A skill acts on every staff
/// member at work and then cools down for its coolTime seconds of game time; each tap that sets a
/// staff member going takes a second off.
/// </summary>
public class SkillButtonManager : Singleton<SkillButtonManager>
{
    public GameObject btn_Skill1;
    public GameObject btn_Skill2;
    public GameObject btn_Skill3;

    public UISprite sp_Skill1;
    public UISprite sp_Skill2;
    public UISprite sp_Skill3;

    public UISprite sp_Cool1;
    public UISprite sp_Cool2;
    public UISprite sp_Cool3;

    public UILabel lb_Cool1;
    public UILabel lb_Cool2;
    public UILabel lb_Cool3;

    // 탭 한 번에 줄어드는 쿨타임 (초)
    public float m_ReduceTime = 1.0f;

    GameObject[] m_Buttons;
    UISprite[] m_Icons;
    UISprite[] m_Cools;
    UILabel[] m_CoolLabels;

    SkillData[] m_Skills = new SkillData[3];
    float[] m_CoolTime = new float[3];

    // 스킬 사용 횟수: 1 = 기본 스킬, 2 = 세 번째 스킬
    int[] m_ClickCount = new int[3];

    public void Init()
    {
        m_Buttons = new GameObject[] { btn_Skill1, btn_Skill2, btn_Skill3 };
        m_Icons = new UISprite[] { sp_Skill1, sp_Skill2, sp_Skill3 };
        m_Cools = new UISprite[] { sp_Cool1, sp_Cool2, sp_Cool3 };
        m_CoolLabels = new UILabel[] { lb_Cool1, lb_Cool2, lb_Cool3 };

        for (int i = 0; i < m_Buttons.Length; i++)
        {
            UIEventListener.Get(m_Buttons[i]).onClick = Onclick;
        }

        Hide();
    }

    /// <summary>
    /// The plan skills (Dev_1 to Dev_3) or the sale skills (Sale_1 to Sale_3), all ready.
    /// </summary>
    public void Show(bool _isDev)
    {
        int first = _isDev ? (int)SkillType.Dev_1 : (int)SkillType.Sale_1;

        for (int i = 0; i < m_Skills.Length; i++)
        {
            SkillType type = (SkillType)(first + i);
            m_Skills[i] = Singleton<TableDataManager>.Instance.m_SkillData.Find(r => r.skill == type);
            m_CoolTime[i] = 0f;

            m_Icons[i].spriteName = m_Skills[i].iconName;
            m_Buttons[i].SetActive(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel >= m_Skills[i].openLevel);
            RefreshCool(i);
        }

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A tap that sets a staff member going (work or a sale) takes m_ReduceTime off each cool-down.
    /// </summary>
    public void ReduceCoolTime()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        for (int i = 0; i < m_CoolTime.Length; i++)
        {
            m_CoolTime[i] = Mathf.Max(0f, m_CoolTime[i] - m_ReduceTime);
            RefreshCool(i);
        }
    }

    /// <summary>
    /// How many times the skills of that kind have been used: 1 the first two of a step's skills,
    /// 2 the third.
    /// </summary>
    public int GetClickCount(int _index)
    {
        return m_ClickCount[_index];
    }

    void Update()
    {
        if (MainManager.InGamePause)
        {
            return;
        }

        for (int i = 0; i < m_CoolTime.Length; i++)
        {
            if (m_CoolTime[i] > 0f)
            {
                m_CoolTime[i] = Mathf.Max(0f, m_CoolTime[i] - Time.deltaTime);
                RefreshCool(i);
            }
        }
    }

    void Onclick(GameObject go)
    {
        for (int i = 0; i < m_Buttons.Length; i++)
        {
            if (m_Buttons[i] == go)
            {
                UseSkill(i);
            }
        }
    }

    void UseSkill(int _index)
    {
        SkillData data = m_Skills[_index];

        // 쿨타임 중
        if (m_CoolTime[_index] > 0f)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
            return;
        }

        Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
        m_CoolTime[_index] = data.coolTime;
        RefreshCool(_index);

        if (data.skill == SkillType.Dev_3 || data.skill == SkillType.Sale_3)
        {
            m_ClickCount[2]++;
        }
        else
        {
            m_ClickCount[1]++;
        }

        switch (data.skill)
        {
            case SkillType.Sale_3:
                // 판매 시간 증가
                Singleton<MainUI>.Instance.GPB_Selling.StartCoroutine_Timer_Color((int)data.value);
                break;
            default:
                if (data.skill == SkillType.Sale_1)
                {
                    // 호객 행위: 지나가던 손님이 멈춘다.
                    MainManager.Instance.Current_Saleplace.PasserbySkillMoveStop();
                }
                foreach (Sawon sawon in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
                {
                    sawon.StartCoroutine(sawon.SkillApply(data.skill));
                }
                break;
        }
    }

    void RefreshCool(int _index)
    {
        if (m_CoolTime[_index] > 0f)
        {
            m_Cools[_index].fillAmount = m_CoolTime[_index] / m_Skills[_index].coolTime;
            m_CoolLabels[_index].text = Mathf.CeilToInt(m_CoolTime[_index]).ToString();
        }
        else
        {
            m_Cools[_index].fillAmount = 0f;
            m_CoolLabels[_index].text = string.Empty;
        }
    }
}
