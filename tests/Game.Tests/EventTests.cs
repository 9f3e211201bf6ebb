/*
 * Tests that drive the game through a simulated phone against an in-process server: each test
 * signs a company up, moves it to a chosen day or product level on the server, and launches again.
 * It then advances game time with Phone.Run and Phone.Until, presses buttons by path with Tap, and
 * checks labels, table rows and the server's gold, cash and day. The game's singletons are read
 * through static properties, so the steps within a test must run in the order written.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The events on the game clock, the visitors at the sale place and the server's notice.</summary>
public class EventTests
{
    /// <summary>
    /// Each property is read anew on every use and never cached, so a test gets the instances that
    /// exist at the moment it asks.
    /// </summary>
    static CompanyManager.CompanyInfo Info { get { return Phone.Company; } }
    static TableDataManager Tables { get { return Singleton<TableDataManager>.Instance; } }
    static PopupManager Popups { get { return Singleton<PopupManager>.Instance; } }

    /// <summary>A company signed up, then played again from that day and product level on the server.</summary>
    static Phone Signed(string company, int day = 0, int level = 0)
    {
        var phone = new Phone();
        // These start values are set before the first Launch, so that sign-up creates the company
        // with them.
        phone.Server.StartTutorial = 0;
        phone.Server.StartGold = 100000;
        phone.Launch(company + "@example.com");
        phone.Enter(company);
        // The server's record is edited after sign-up and only then launched again, so the game
        // begins from the given day and level. The second Enter passes no name.
        Company server = phone.Server.Find(company + "@example.com");
        server.Day = day;
        server.Level = level;
        phone.Launch(company + "@example.com");
        phone.Enter();
        return phone;
    }

    /// <summary>From the office to the plan's start with the first type, item and target.</summary>
    static void StartPlan(Phone phone)
    {
        // Each tap must find its button on the screen the previous tap opened, so these steps only
        // work in this order.
        phone.Tap("btn_Product");
        phone.Tap("btn_This#1");
        phone.Tap("btn_This#1");
        Device.Type("btn_Input", "100");
        phone.Tap("Production_MaterialSelect/btn_Confirm");
        phone.Tap("btn_This#1");
    }

    [Fact]
    public void PaydayComesOnTheClockAndClosingItPaysTheWages()
    {
        using (Phone phone = Signed("Payday", day: 440))
        {
            // Starting at day 440, the payday popup has to appear within 15 seconds of game time.
            Phone.Until(() => Popups.pop_EventNormal.gameObject.activeSelf, 15);
            OfficeUI office = Singleton<OfficeUI>.Instance;
            Assert.Equal(new[] { "00", "01", "15" }, new[] { office.lb_Year.text, office.lb_Month.text, office.lb_Day.text });
            Assert.Equal(Tables.GetLocalizeText(Tables.m_EventData[eEventType.PayDay].nameLI), Popups.pop_EventNormal.lb_Title.text);
            Assert.Equal(string.Format(Tables.GetLocalizeText(154), "350"), Popups.pop_EventNormal.lb_Desc.text);
            Phone.Run(5);
            Assert.Equal(450, Info.Day);

            // The payment happens on the confirm: only after it does the server hold 100000 - 350
            // = 99650 gold and day 451.
            phone.Tap("pop_EventNormal/btn_Confirm");
            Company server = phone.Server.Find("Payday@example.com");
            Assert.Equal(100000 - 350, server.Gold);
            Assert.Equal(451, server.Day);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void FairChargesTheBoothThenPaysOneOfItsRewards()
    {
        using (Phone phone = Signed("Fair", day: 645))
        {
            Phone.Until(() => Singleton<OfficeUI>.Instance.Button_Event.btn_Event.activeInHierarchy, 10);
            phone.Tap("btn_Event");
            phone.Tap("btn_Accept");
            phone.Tap("btn_PPT");
            Company server = phone.Server.Find("Fair@example.com");
            Event_BusinessData booth = Tables.m_Event_BusinessData[1];
            // Starting the presentation charges the booth's price right away, before any result is
            // shown.
            Assert.Equal(100000 - booth.price, server.Gold);
            phone.Tap("btn_Result");
            phone.Tap("btn_Close");

            // Gold and cash are measured as what came in after the charge. A reward whose name
            // starts with Cash must match the cash gain and leave gold unchanged, and any other
            // reward the reverse. For example, with a 5000 price, gold back at 97000 means a gold
            // reward of 2000.
            long gold = server.Gold - (100000 - booth.price);
            int cash = server.Cash - phone.Server.StartCash;
            Assert.Contains(booth.dic_Reward.Keys, r => r.ToString().StartsWith("Cash") ? cash == (int)r && gold == 0 : cash == 0 && gold == (int)r);
            Assert.False(Singleton<GameEventManager>.Instance.isBusiness);
            Assert.False(Singleton<OfficeUI>.Instance.Button_Event.btn_Event.activeInHierarchy);
        }
    }

    [Fact]
    public void ADeclinedFairPaysNothing()
    {
        using (Phone phone = Signed("Declined", day: 645))
        {
            Phone.Until(() => Singleton<OfficeUI>.Instance.Button_Event.btn_Event.activeInHierarchy, 10);
            phone.Tap("btn_Event");
            phone.Tap("pop_EventBusiness/btn_Cancel");
            Company server = phone.Server.Find("Declined@example.com");
            // Declining leaves both the gold and the cash exactly at their start values.
            Assert.Equal(new long[] { 100000, phone.Server.StartCash }, new long[] { server.Gold, server.Cash });
            Assert.False(Popups.pop_EventBusiness.gameObject.activeSelf);
        }
    }

    [Fact]
    public void AwardOnceAYearPaysAPrizeOfTheProductLevel()
    {
        using (Phone phone = Signed("Award", day: 3605, level: 3))
        {
            Phone.Until(() => Singleton<OfficeUI>.Instance.Button_Event.btn_Event.activeInHierarchy, 10);
            phone.Tap("btn_Event");
            Assert.True(Popups.pop_EventAward.gameObject.activeSelf);
            phone.Tap("pop_EventAward/btn_Confirm");

            AwardReward row = Tables.m_AwardReward.Find(r => r.level == 3);
            // The prize is whichever of the level-3 row's popular, best or sales amounts the event
            // picked; the test accepts any of the three.
            Assert.Contains(phone.Server.Find("Award@example.com").Gold - 100000, new long[] { row.popular, row.best, row.sales });
            Assert.False(Singleton<GameEventManager>.Instance.isAward);
            Assert.False(Singleton<OfficeUI>.Instance.Button_Event.btn_Event.activeInHierarchy);
        }
    }

    [Fact]
    public void PlanningEventSlowsTheStaffForItsTime()
    {
        using (Phone phone = Signed("Plan", level: 4))
        {
            StartPlan(phone);
            GameEventManager events = Singleton<GameEventManager>.Instance;
            // The plan's own roll (30%) picks one of the planning events; rolled again until it is the black-out.
            do events.SetPlanEvent(); while (events.currentPlanEvent != eEventType.BlackOut);
            Phone.Until(() => Popups.pop_EventNormal.gameObject.activeSelf, 20);
            // The black-out must come while 5 to 14 units of plan time are counted.
            Assert.InRange(Info.PlanTime, 5, 14);
            Assert.Equal(Tables.GetLocalizeText(1754), Popups.pop_EventNormal.lb_Title.text);

            Sawon sawon = Info.List_Sawon.Single();
            Assert.Equal(1f, sawon.m_EDSP);
            phone.Tap("pop_EventNormal/btn_Confirm");
            // Confirming the black-out drops the employee's speed value from 1 to 0.8. Ten seconds
            // later it is back at 1 and no planning event is current.
            Assert.Equal(0.8f, sawon.m_EDSP, 3);
            Phone.Run(10);
            Assert.Equal(1f, sawon.m_EDSP, 3);
            Assert.Equal(eEventType.NONE, events.currentPlanEvent);

            // The all-nighter lowers the score, under the score-minus effect.
            events.AppearEvent(eEventType.AllNight);
            phone.Tap("pop_EventNormal/btn_Confirm");
            // The all-nighter drops the score value to 0.8 and adds a score-minus effect under the
            // employee.
            Assert.Equal(0.8f, sawon.m_EDSC, 3);
            Assert.Contains(sawon.GetComponentsInChildren<EffectManager>(), e => e.name.StartsWith("Effect_Dev_Score_Minus"));
        }
    }

    [Fact]
    public void VisitorsAtTheSalePlaceAreCaughtOrGoAway()
    {
        using (Phone phone = Signed("Visitors"))
        {
            StartPlan(phone);
            Phone.Until(() => Info.productStep == ProductStep.Plan_Result, 60);
            // The result counts up first; the start button leaves it once it has.
            while (Info.productStep != ProductStep.Sell_Selling)
            {
                if (Phone.Find<Plan_ResultUI>().gameObject.activeInHierarchy) Device.Tap("Plan_Result/btn_Start");
                Phone.Run(0.5f);
            }
            Saleplace place = MainManager.Instance.Current_Saleplace;
            // Starts a visitor's coroutine with no delay and runs 0.1 s so the visitor appears. It
            // returns the newest entry of List_SaleEventChar, so each visitor must be added there
            // before the next one is called.
            System.Func<SawonID, GameObject> come = id =>
            {
                place.StartCoroutine(place.EventCoroutine(id, 0f));
                Phone.Run(0.1f);
                return ((Component)place.List_SaleEventChar.Last()).gameObject;
            };

            GameObject thief = come(SawonID.Event_Thief);
            Assert.True(Singleton<OfficeUI>.Instance.ECA.gameObject.activeSelf);
            // Twenty-one taps are not enough: the thief is destroyed without being caught and
            // bThief stays false. Twenty-two taps catch it, as the second thief shows.
            Tap(thief.name, 21);
            Phone.Until(() => thief == null, 20);
            Assert.False(Info.bThief);

            thief = come(SawonID.Event_Thief);
            GameObject rich = come(SawonID.Event_Rich), gundal = come(SawonID.Event_Gundal), baedal = come(SawonID.Event_Baedal);
            Tap(thief.name, 22);
            Assert.True(Info.bThief);
            Assert.Equal(EventThief.ThiefState.Die, thief.GetComponent<EventThief>().m_State);

            long eventGold = Info.EventGold;
            Tap(rich.name, 3);
            Tap(gundal.name, 20);
            Tap(baedal.name, 20);
            Phone.Run(4);
            // Each of the 3 taps on the rich visitor adds buyGold * D_Sale / 20. For example,
            // buyGold 100 and D_Sale 40 give 200 a tap, 600 in all.
            Assert.Equal(eventGold + 3 * (Info.SelectItem.buyGold * Info.List_Sawon[0].m_SSIF.m_FinalStat.D_Sale / 20), Info.EventGold);
            Assert.Equal(EventGundal.GundalState.Effect_Apply, gundal.GetComponent<EventGundal>().m_State);
            // Every passer-by that is neither served nor finished must be showing its gauge.
            Assert.All(place.List_Passerby.Where(p => !p.m_isOK && p.m_Sawon == null), p => Assert.True(p.Gauge_GetVisible()));
            Assert.Equal(35, Info.SellEndTime);
            // All four visitors must leave on their own within 20 s, emptying the list.
            Phone.Until(() => thief == null && rich == null && gundal == null && baedal == null, 20);
            Assert.Empty(place.List_SaleEventChar);
            Assert.Empty(Engine.Errors);
        }
    }

    /// <summary>Several taps on the visitor of that name in one frame.</summary>
    static void Tap(string name, int times)
    {
        for (int i = 0; i < times; i++) Device.Tap(name);
    }

    [Fact]
    public void ServerNoticeScrollsAcrossAtStartThenEvery600Seconds()
    {
        using (var phone = new Phone())
        {
            phone.Server.StartTutorial = 0;
            phone.Server.Notices.Add("Open");
            phone.Server.Notices.Add("Sale");
            phone.Launch("notice@example.com");
            phone.Enter("Notice");
            MoveNotice notice = Popups.pop_MoveNotice;
            Phone.Until(() => notice.gameObject.activeSelf, 5);
            float shown = Time.time;
            // Both notices are joined on one line with 23 spaces between them.
            Assert.Equal("Open" + new string(' ', 23) + "Sale", notice.lb_Notice.text);
            Phone.Until(() => !notice.gameObject.activeSelf, 60);

            phone.Server.Notices.Clear();
            phone.Server.Notices.Add("Event");
            // After the first pass, the notice list is fetched again: the next showing must come
            // 599 to 601 seconds after the first and carry only the new text.
            Phone.Until(() => notice.gameObject.activeSelf, 600);
            Assert.InRange(Time.time - shown, 599f, 601f);
            Assert.Equal("Event", notice.lb_Notice.text);
        }
    }
}
