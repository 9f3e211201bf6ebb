/*
 * Drives the in-game clock and its events. StartEventManager caches CompanyManager and schedules
 * UpdateTime every second and the notice fetch every 600 seconds. UpdateTime advances the
 * company's Day counter by one tick, derives the calendar, checks the calendar events and, while
 * planning, the planned event. Events reach the player through AppearEvent, which picks a random
 * staff member and opens the matching popup. The award and the fair instead set flags that light
 * the office event button until ShowButtonPopup is used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public enum eEventType
{
    PayDay,
    Award,
    BusinessFair,
    Sick,
    BlackOut,
    AllNight,
    
    Idea,
    PlanManager,

    BigSuccess,
    WorkShop,
    Dating,
    NONE
}

public enum eEventTiming
{
    Always,
    Planing,
}

public class GameEventManager : Singleton<GameEventManager>
{
    private CompanyManager CM;
    
    public eEventType currentPlanEvent = eEventType.NONE;

    /// <summary>
    /// Ticks per in-game day; every period in UpdateTime and CheckEvent_Always is scaled by it, so
    /// 300 ticks make a month and 3600 a year.
    /// </summary>
    private int Day_SecondValue = 10;

    public int Year;
    public int Month;
    public int Day;
    public int Second;

    /// <summary>
    /// The PlanTime value at which the rolled plan event fires; SetPlanEvent sets it to a value
    /// from 5 to 14, or to 0 when no event is pending.
    /// </summary>
    private int EventAppearTime = 0;

    public bool isAward = false;
    public bool isBusiness = false;
    public bool isRandomMnA = false;

	public bool isEventCheck = true;

    public Sawon EventCharacter;

    public int PlayTime;

    private string tempNotice;

    public void StartEventManager()
    {
        CM = Singleton<CompanyManager>.Instance;

        currentPlanEvent = eEventType.NONE;
        PlayTime = 0;

        InvokeRepeating("UpdateTime", 0f, 1f);
        InvokeRepeating("ShowMoveNoticePopup", 0f, 600f);
    }

    public void UpdateTime()
    {
        // PlayTime, the two refreshed timers and auto sales advance every second, even while
        // paused or away from the office. Only the steps after the three guards wait for an
        // unpaused game on the office tab with an empty back-button list.
        ++PlayTime;

        Singleton<PopupManager>.Instance.pop_AD.RefreshTimer();
        Singleton<MainUI>.Instance.GPB_Normal.RefreshTimer();

        CM.m_MyCompanyInfo.UpdateAutoSales();

        if (MainManager.InGamePause)
        {
            return;
        }

        if (Singleton<MainUI>.Instance.currentTab != eMainTab.Office)
        {
            return;
        }

        if (BackButtonManager.Instance.isEmptyList() == false)
        {
            return;
        }

        CM.m_MyCompanyInfo.Day++;

        Second = CM.m_MyCompanyInfo.Day;

        // Day counts ticks, so 3650 gives day (3650 / 10) % 30 = 5, month (3650 / 300) % 12 = 0
        // and year 3650 / 3600 = 1.
        Day = (Second / Day_SecondValue) % 30;
        Month = (Second / (Day_SecondValue * 30)) % 12;
        Year = Second / (Day_SecondValue * 30 * 12);

        Singleton<OfficeUI>.Instance.UpdateTimer();

        CheckEvent_Always();

        switch (CM.m_MyCompanyInfo.productStep)
        {
            case ProductStep.Plan_TypeSelect:
                break;
            case ProductStep.Plan_Planing:
                Singleton<MainUI>.Instance.GPB_Develop.Plan_CheckTime();
                CheckEvent_Plan();
                break;
            case ProductStep.Sell_Selling:
                Singleton<MainUI>.Instance.GPB_Selling.Sell_CheckTime();
                break;
        }
    }

    /// <summary>
    /// Periods are in ticks. Payday fires when Day % 300 is 150, skipping the first at 150, and the
    /// award flag is set when Day % 3600 is 10, skipping 10. The fair flag is set when Day % 1800
    /// is 650, with no first-time skip. MnACalc shows every 120 ticks when GetMnA_SubCount is above
    /// zero.
    /// </summary>
    public void CheckEvent_Always()
    {
		if (!isEventCheck) {
			return;
		}
		
        // 급여일
        if (CM.m_MyCompanyInfo.Day % (30 * Day_SecondValue) == 15 * Day_SecondValue)
        {
            if (CM.m_MyCompanyInfo.Day != 15 * Day_SecondValue)
            {
                AppearEvent(eEventType.PayDay);
            }
        }

        // 시상식
        if (CM.m_MyCompanyInfo.Day % (360 * Day_SecondValue) == 1 * Day_SecondValue)
        {
            if (CM.m_MyCompanyInfo.Day != 1 * Day_SecondValue)
            {
                isAward = true;
                CheckEventButton();
            }
        }

        // 박람회
        if (CM.m_MyCompanyInfo.Day % (180 * Day_SecondValue) == 65 * Day_SecondValue)
        {
            isBusiness = true;
            CheckEventButton();
        }

        if (CM.m_MyCompanyInfo.Day % (12 * Day_SecondValue) == 0)
        {
            if (CM.GetMnA_SubCount() > 0)
            {
                Singleton<OfficeUI>.Instance.MnACalc.Show();
            }
        }
    }

    public void CheckEvent_Plan()
    {
        // Planned events fire only from ProductLevel 4 upward; at a lower level any rolled event
        // is left untouched.
        if (CM.m_MyCompanyInfo.ProductLevel < 4)
        {
            return;
        }

        if (currentPlanEvent != eEventType.NONE)
        {
            // The check is exact equality, so the event fires only if this runs while PlanTime
            // holds that value; it then resets to NONE, so it fires once.
            if (EventAppearTime == CM.m_MyCompanyInfo.PlanTime)
            {
                AppearEvent(currentPlanEvent);
                currentPlanEvent = eEventType.NONE;
                EventAppearTime = 0;
            }
        }
    }

    public void SetPlanEvent()
    {
        currentPlanEvent = eEventType.NONE;
        EventAppearTime = 0;

        // 30% chance (a roll of 0 to 99 below 30) of a plan event, chosen uniformly among table
        // entries whose Timing is Planing.
        int nRandom = Random.Range(0, 100);
        if (nRandom < 30)
        {
            List<EventData> li = TableDataManager.Instance.m_EventData.Values.ToList<EventData>();
            List<EventData> li_Planing = li.FindAll(r => r.Timing == eEventTiming.Planing);

            nRandom = Random.Range(0, li_Planing.Count);
            currentPlanEvent = li_Planing[nRandom].id;

            EventAppearTime = Random.Range(5, 15);
        }
    }

    /// <summary>
    /// The event button appears only during Plan_TypeSelect, and its award badge is lit when either
    /// the award flag or the fair flag is set.
    /// </summary>
    public void CheckEventButton()
    {
        if (CM.m_MyCompanyInfo.productStep != ProductStep.Plan_TypeSelect)
        {
            Singleton<OfficeUI>.Instance.Button_Event.Hide();
            return;
        }

        Singleton<OfficeUI>.Instance.Button_Event.Show();
        Singleton<OfficeUI>.Instance.Button_Event.Set_Award(isAward || isBusiness);
        Singleton<OfficeUI>.Instance.Button_Event.Set_MnABattle(isRandomMnA);
    }

    public void ShowButtonPopup()
    {
        // Award takes precedence: with both flags set, the fair is not offered until isAward is
        // false.
        if (isAward)
        {
            AppearEvent(eEventType.Award);
        }
        else if (isBusiness)
        {
            AppearEvent(eEventType.BusinessFair);
        }
    }

    public void SetRandomEventCharacter()
    {
        EventCharacter = null;

        int nRandom = Random.Range(0, CM.m_MyCompanyInfo.List_Sawon.Count);

        EventCharacter = CM.m_MyCompanyInfo.List_Sawon[nRandom];
    }

    public void AppearEvent(eEventType type)
    {
        SetRandomEventCharacter();

        switch (type)
        {
            case eEventType.PayDay:
                break;
            case eEventType.Award:
                break;
            case eEventType.BusinessFair:
                break;
            case eEventType.Sick:
                break;
            case eEventType.BlackOut:
                break;
            case eEventType.AllNight:
                break;
            case eEventType.Idea:
                break;
            case eEventType.PlanManager:
                break;
            case eEventType.BigSuccess:
                break;
            case eEventType.WorkShop:
                break;
            case eEventType.Dating:
            case eEventType.NONE:
            default:
                break;
        }

        ShowPopup(type);
    }

    /// <summary>
    /// Award and BusinessFair have their own popups; every other type, NONE included, goes to the
    /// normal popup with the type passed on.
    /// </summary>
    public void ShowPopup(eEventType type)
    {
        switch (type)
        {
            case eEventType.Award:
                Singleton<PopupManager>.Instance.pop_EventAward.Show();
                break;
            case eEventType.BusinessFair:
                Singleton<PopupManager>.Instance.pop_EventBusiness.Show();
                break;
            default:
                Singleton<PopupManager>.Instance.pop_EventNormal.Show(type);
                break;
        }
    }

    public SawonID GetEventCharacter()
    {
        // Reads the character picked by SetRandomEventCharacter, which AppearEvent calls before
        // any popup is shown.
        return EventCharacter.m_SSIF.id;
    }

    public void ShowMoveNoticePopup()
    {
        // Notices are requested only when no tutorial section is running.
        if (CM.m_MyCompanyInfo.TutoPrograss == TutorialPrograss.None)
        {
            StartCoroutine(Delay_Noti());
        }
    }

    IEnumerator Delay_Noti()
    {
        yield return new WaitForSeconds(1f);
        
        Singleton<NetworkManager>.Instance.Req_Notice(Del_Notice);
    }

    /// <summary>
    /// Callback for the notice request: joins all notices into one string with a fixed run of
    /// spaces between them, and shows nothing when the list is empty.
    /// </summary>
    private void Del_Notice()
    {
        if (CM.m_MyCompanyInfo.List_Notice.Count == 0)
        {
            return;
        }

        tempNotice = string.Empty;
        for (int i = 0; i < CM.m_MyCompanyInfo.List_Notice.Count; ++i)
        {
            if (i != 0)
            {
                tempNotice += "                       ";
            }
            tempNotice += CM.m_MyCompanyInfo.List_Notice[i];
        }
        
        Singleton<PopupManager>.Instance.pop_MoveNotice.Show(tempNotice);
    }
}
