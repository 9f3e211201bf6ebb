/*
 * Exercises the office: buying upgrades from the disposition screen, staff acting at their desks,
 * tap bubbles that pay gold, glowing objects that buff workers, skill cool-downs and dragging the
 * camera. Each test signs up a company with 3,000,000 gold, optionally edits its record on the
 * server and logs in again, then taps through the UI and checks both the server record and the
 * scene objects. Plan brings the office into a running plan so that work-time behaviour can be
 * watched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The disposition screen and office life; then the rules they rest on.</summary>
public class OfficeTests
{
    static CompanyManager.CompanyInfo Info { get { return Phone.Company; } }

    /// <summary>A new company with gold to spend; the setup, if any, changes it on the server before it logs in again.</summary>
    static Phone Signed(string company, Action<Company> setup = null)
    {
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
        phone.Server.StartGold = 3000000;
        phone.Launch(company + "@example.com");
        phone.Enter(company);
        // The edited record only reaches the client through a fresh Launch and Enter, because the
        // client loaded the account during the first sign-in.
        if (setup != null)
        {
            setup(phone.Server.Find(company + "@example.com"));
            phone.Launch(company + "@example.com");
            phone.Enter();
        }
        return phone;
    }

    /// <summary>From the office to the plan under way: the first type, its second item, the first target.</summary>
    static void Plan(Phone phone)
    {
        phone.Tap("btn_Product");
        phone.Tap("btn_This#1");
        phone.Tap("btn_This#2");
        // A fixed amount of 50 is enough here, since the tests using Plan check staff behaviour
        // during the plan, not its score.
        Device.Type("btn_Input", "50");
        phone.Tap("Production_MaterialSelect/btn_Confirm");
        phone.Tap("btn_This#1");
        Phone.Until(() => Info.productStep == ProductStep.Plan_Planing, 5);
    }

    static T Find<T>() where T : UnityEngine.Object { return Phone.Find<T>(); }

    [Fact]
    public void DispositionUpgradesTheOfficeBuysASalePlaceLevelsAnObjectAndListsSkills()
    {
        using (Phone phone = Signed("Desk", c => { c.Office = 1510002; c.Objects[2] = 1820001; c.Objects[3] = 1821001; c.SalePlaces.Add(1720002); c.Level = 2; }))
        {
            Company server = phone.Server.Find("Desk@example.com");
            phone.Tap("btn_Disposition");
            phone.Tap("btn_OfficeUp");
            phone.Tap("pop_BuyOffice/btn_Confirm");
            // The office upgrade raises the office id by one and fills the object dictionary to
            // the six listed ids.
            Assert.Equal(1510003, server.Office);
            // The values are sorted before comparing, so the dictionary's internal order does not
            // affect the check.
            Assert.Equal(new[] { 1818001, 1819001, 1820001, 1821001, 1822001, 1823001 }, server.Objects.Values.OrderBy(x => x));
            Assert.True(Find<OfficeUpPopup>().gameObject.activeSelf);
            Assert.True(MainManager.Instance.Current_Office.List_Object.All(o => o.gameObject.activeSelf));
            phone.Tap("Popup_OfficeUp/btn_Confirm");

            phone.Tap("btn_LevelUp#2");
            phone.Tap("pop_BuyOffice/btn_Confirm");
            // LevelUp#2 acts on object slot 1, the second row, and the server, the TV object in
            // the scene and that row's label must all show the new level.
            Assert.Equal(1819002, server.Objects[1]);
            Assert.Equal(1819002, MainManager.Instance.Current_Office.List_Object.Find(o => o.Type == ObjectType.TV).Table.id);
            Assert.Equal("Lv.2", Find<DispositionUI>().li_Contents[1].lb_Level.text);
            phone.Tap("pop_Check/btn_Confirm");

            phone.Tap("btn_SPUp");
            phone.Tap("pop_BuyOffice/btn_Confirm");
            Assert.Equal(new[] { 1720001, 1720002, 1720003 }, server.SalePlaces);
            // After the three purchases the gold must be 3,000,000 less 710,000 in all, that is
            // 2,290,000.
            Assert.Equal(3000000 - 500000 - 10000 - 200000, server.Gold);
            phone.Tap("pop_Check/btn_Confirm");

            phone.Tap("btn_Skill");
            SkillContent[] rows = Find<SkillUIPopup>().GetComponentsInChildren<SkillContent>();
            // Only the first skill row hides its equip label, while the other five show it.
            Assert.Equal(new[] { false, true, true, true, true, true }, rows.Select(r => r.lb_Equip.gameObject.activeSelf));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void StaffActAtTheirDesksAndATapOnASleeperWakesItAndPaysItsGold()
    {
        using (Phone phone = Signed("Nap"))
        {
            Sawon sawon = Assert.Single(Info.List_Sawon);
            var seen = new HashSet<ActionState>();
            GameObject bubble = null;
            // On each step the predicate records the staff member's action state and looks for an
            // active CharNotice_ bubble under the action UI root, stopping at the first bubble or
            // after 300 simulated seconds.
            Phone.Until(() =>
            {
                seen.Add(sawon.m_ActionAi.m_CurrentActionData.State);
                bubble = Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.name.StartsWith("CharNotice_") && g.transform.parent == UIManager.Instance.UIRoot_Action);
                return bubble != null;
            }, 300);
            Assert.Contains(ActionState.Action_1000, seen);

            long gold = phone.Server.Find("Nap@example.com").Gold;
            // The bubble is tapped by its path under UIRoot_Action, using the name found above.
            phone.Tap("UIRoot_Action/" + bubble.name);
            Assert.Equal(1304, (int)sawon.m_ActionAi.m_CurrentActionData.State);
            // An intern in his first year: (0 * 5 + 1) * 200, seven tenths of it from a dream; it counts up, then goes to the server.
            Phone.Until(() => phone.Server.Find("Nap@example.com").Gold != gold, 10);
            Assert.Equal(gold + (bubble.name.Contains("Dream") ? 140 : 200), phone.Server.Find("Nap@example.com").Gold);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TheTopOfficeAndWhatTheMoneyCannotPayAreRefused()
    {
        using (Phone phone = Signed("Top", c => { c.Office = 1510006; c.Gold = 5000; }))
        {
            phone.Tap("btn_Disposition");
            Assert.Equal(TableDataManager.Instance.GetLocalizeText(340), Find<DispositionUI>().lb_OfficeUp.text);
            phone.Tap("btn_OfficeUp");
            Assert.False(PopupManager.Instance.pop_BuyOffice.gameObject.activeSelf);

            phone.Tap("btn_LevelUp#1");
            phone.Tap("pop_BuyOffice/btn_Confirm");
            Assert.True(PopupManager.Instance.pop_GoToShop.gameObject.activeSelf);
            Company server = phone.Server.Find("Top@example.com");
            Assert.Equal(5000, server.Gold);
            Assert.Equal(1818001, server.Objects[0]);
        }
    }

    [Fact]
    public void InAPlanStaffWorkAndATiredWorkerLeavesAndComesBackRested()
    {
        // The extra staff record gives the plan a second worker.
        using (Phone phone = Signed("Tired", c => c.Staff.Add(new Staff { SI = 2, SB = 1, SD = 3, SE = 3, SF = 6, SG = 6, SH = 3, SJ = true, SK = 24000 })))
        {
            Plan(phone);
            Assert.Equal(2, Info.List_Sawon.Count);
            Assert.All(Info.List_Sawon, s => Assert.True(s.m_WorkGauge.gameObject.activeSelf));

            Sawon tired = Info.List_Sawon[0];
            tired.m_SSIF.Stamina = 1;
            // Once stamina is set to 1, the worker is expected to enter Action_2302 and later
            // leave it, each within 20 seconds, and to end within 4 of its maximum stamina.
            Phone.Until(() => tired.m_ActionAi.m_CurrentActionData.State == ActionState.Action_2302, 20);
            Phone.Until(() => tired.m_ActionAi.m_CurrentActionData.State != ActionState.Action_2302, 20);
            Assert.InRange(tired.m_SSIF.Stamina, tired.m_SSIF.GetMaxStamina() - 4, tired.m_SSIF.GetMaxStamina());
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ATapOnAGlowingObjectBuffsEveryWorkerForSixSeconds()
    {
        using (Phone phone = Signed("Buff", c => c.Staff.Add(new Staff { SI = 2, SB = 1, SD = 3, SE = 3, SF = 6, SG = 6, SH = 3, SJ = true, SK = 24000 })))
        {
            Plan(phone);
            ObjectInfo tv = MainManager.Instance.Current_Office.List_Object.Find(o => o.Type == ObjectType.TV);
            // The glow is started directly through its coroutine, so the tap lands on an object
            // that is already glowing.
            tv.StartCoroutine(tv.OutlineEffect());
            Device.Tap("Current_Office/TV");
            Phone.Run(0.5f);
            // The TV's plan speed +2: its text over the TV and over each worker.
            string text = "+" + TableDataManager.Instance.GetLocalizeText(29) + 2;
            // The count of 3 relies on exactly two workers being present, as the setup's extra
            // staff record provides.
            Assert.Equal(3, Engine.AllObjects().Count(g => g.activeInHierarchy && g.GetComponent<IndicateText>() != null && g.GetComponent<UILabel>().text == text));
            Assert.All(Info.List_Sawon, s => Assert.Equal(2, s.m_ODSP));
            // Timeline of the buff: still 2 at 5.5 seconds after the tap (0.5 + 5), and back to 0
            // at 6.5 seconds.
            Phone.Run(5);
            Assert.All(Info.List_Sawon, s => Assert.Equal(2, s.m_ODSP));
            Phone.Run(1);
            Assert.All(Info.List_Sawon, s => Assert.Equal(0, s.m_ODSP));
        }
    }

    [Fact]
    public void ASkillSetsEveryWorkerGoingThenWaitsOutItsCoolDown()
    {
        using (Phone phone = Signed("Skill", c => c.Level = 2))
        {
            Plan(phone);
            SkillButtonManager skills = SkillButtonManager.Instance;
            // At level 2 the second skill button stays hidden.
            Assert.False(skills.btn_Skill2.activeSelf);
            phone.Tap("btn_Skill1");
            Assert.All(Info.List_Sawon, s => Assert.Equal(ActionState.Action_2320, s.m_ActionAi.m_CurrentActionData.State));
            // A non-empty cool-down label means the cool-down is running, and a second tap during
            // it leaves the click count at 1.
            Assert.NotEqual("", skills.lb_Cool1.text);
            phone.Tap("btn_Skill1");
            Assert.Equal(1, skills.GetClickCount(1));

            // When the label empties within 15 seconds, the cool-down is over and the next tap
            // counts as the second use.
            Phone.Until(() => skills.lb_Cool1.text == "", 15);
            phone.Tap("btn_Skill1");
            Assert.Equal(2, skills.GetClickCount(1));
        }
    }

    [Fact]
    public void DraggingTheOfficeMovesTheCameraWithinItsBounds()
    {
        using (Phone phone = Signed("Drag"))
        {
            Transform camera = MainManager.Instance.MainCamera.transform;
            // A 50-pixel drag lifts the camera past 0.5, and the huge drags that follow push it to
            // each end, where y must stay within 6.4 either way while x stays at 0.
            Device.Drag("Office_BG", 0, -50);
            Phone.Run(1);
            Assert.True(camera.localPosition.y > 0.5f);
            Device.Drag("Office_BG", 0, -5000);
            Phone.Run(1);
            float top = camera.localPosition.y;
            Device.Drag("Office_BG", 500, 10000);
            Phone.Run(1);
            float bottom = camera.localPosition.y;
            Assert.InRange(top, 0.5f, 6.4f);
            Assert.InRange(bottom, -6.4f, -0.5f);
            Assert.Equal(0f, camera.localPosition.x);

            // Side margins wider than the background leaves beside the screen: the camera stays centred.
            MapMoveController map = Find<MapMoveController>();
            map.m_Img_Margin_X = 50;
            // Turning the object off and on again makes the new margin of 50 take effect before
            // the next drag.
            map.gameObject.SetActive(false);
            map.gameObject.SetActive(true);
            Device.Drag("Office_BG", 500, 0);
            Phone.Run(1);
            Assert.Equal(0f, camera.localPosition.x);
        }
    }
}
