using UnityEngine;
using System.Collections;

/// <summary>
/// The plan's bar while planning: the item, the plan score and the time left. The game clock calls
/// Plan_CheckTime once a second; when the time is up the step moves to the plan result.
/// </summary>
public class DevelopBar : MonoBehaviour 
{
    public UISprite sp_Icon;
    public UILabel lb_Timer;
    public UILabel lb_Score;
    public UISprite sp_Filled;
    public UILabel lb_Plan;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowPlanTimer()
    {
        gameObject.SetActive(true);
        sp_Icon.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.iconName;
        lb_Plan.text = Singleton<TableDataManager>.Instance.GetLocalizeText(79);
        SetNormal();
        Plan_RefreshScore();
        Plan_RefreshTimer();
    }

    public void Plan_CheckTime()
    {
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime++;

        // The warning starts once, on the tick where five seconds remain.
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime - 5 == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime)
            StartCoroutine(SetLabelHighLight());

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime <= Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime)
        {
            SkipPlan();
        }

        Plan_RefreshTimer();
    }

    public void SkipPlan()
    {
        Singleton<SoundManager>.Instance.StopSound(SoundType.Clock_001);
        // Pinning PlanTime to PlanEndTime ends the highlight loop.
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime;
        sp_Filled.fillAmount = 1.0f;
        Singleton<OfficeUI>.Instance.productMakeUI.ChangeStep(ProductStep.Plan_Result);

        Singleton<TutorialManager>.Instance.NextStep();
    }

    void Plan_RefreshTimer()
    {
        sp_Filled.fillAmount = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime / (float)Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime;
        lb_Timer.text = Singleton<TableDataManager>.Instance.GetLocalizeText(28) + " / " + Singleton<UtilityTools>.Instance.MakeTimeFromSecond(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime,
           Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime);
    }

    public void Plan_RefreshScore()
    {
        if (!gameObject.activeSelf)
            return;

        lb_Score.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanScore.ToString();
    }

    /// <summary>
    /// Blinks the timer every half second until PlanTime reaches PlanEndTime, then resets the style.
    /// </summary>
    IEnumerator SetLabelHighLight()
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Clock_001, false);
        lb_Timer.fontSize = 35;
        lb_Timer.color = Color.yellow;
        sp_Filled.color = Color.red;
        bool isActive = false;
        while (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime > Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanTime)
        {
            isActive = !isActive;
            lb_Timer.gameObject.SetActive(isActive);
            yield return new WaitForSeconds(0.5f);
        }
        SetNormal();
    }

    public void StartCoroutine_Timer_Color(int addTime)
    {
        StartCoroutine(Coroutine_Timer_Color(addTime));
    }

    /// <summary>
    /// Lengthens the running plan by addTime seconds, with the timer lit for half a second.
    /// </summary>
    public IEnumerator Coroutine_Timer_Color(int addTime)
    {
        lb_Timer.fontSize = 35;
        lb_Timer.color = Color.yellow;
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanEndTime += addTime;
        Plan_RefreshTimer();
        yield return new WaitForSeconds(0.5f);
        lb_Timer.fontSize = 25;
        lb_Timer.color = Color.white;
    }

    void SetNormal()
    {
        lb_Timer.gameObject.SetActive(true);
        lb_Timer.fontSize = 25;
        lb_Timer.color = Color.white;
        sp_Filled.color = Color.white;
    }
}
