/*
 * Plays the quest bar and the tutorial on a simulated phone by tapping named buttons and moving
 * time forward, then checks both the screen and the fake server's saved company. Signed builds the
 * company and can edit its server record before relaunching, so the client loads the edited
 * values. Say, TapHighlighted and Make are the steps the tests chain together. The static
 * properties read singletons, so each assertion sees the state of the phone entered most recently.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The quests and the tutorial; then the rules they rest on.</summary>
public class QuestTests
{
    /// <summary>
    /// This is the client's copy of the company for the current session; saved values are read
    /// separately through phone.Server.Find.
    /// </summary>
    static CompanyManager.CompanyInfo Info { get { return Phone.Company; } }
    static TableDataManager Tables { get { return Singleton<TableDataManager>.Instance; } }
    static TutorialManager Tutorial { get { return Singleton<TutorialManager>.Instance; } }
    /// <summary>
    /// The quest bar on the main screen; the tests read its name, its "done / needed" count and its
    /// empty marker.
    /// </summary>
    static QuestUI Bar { get { return Singleton<MainUI>.Instance.GPB_Normal; } }

    /// <summary>
    /// The server's StartTutorial is set to 0 before the first launch, so the company starts with
    /// no tutorial. setup runs before sign-up and can change other start values such as gold or
    /// quest. later edits the saved record after sign-up; the phone then launches and enters again
    /// with no name, so the client reloads the edited record instead of keeping what it loaded
    /// first.
    /// </summary>
    static Phone Signed(string company, System.Action<GameServer> setup = null, System.Action<Company> later = null)
    {
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
        if (setup != null) setup(phone.Server);
        phone.Launch(company + "@example.com");
        phone.Enter(company);
        if (later == null) return phone;
        later(phone.Server.Find(company + "@example.com"));
        phone.Launch(company + "@example.com");
        phone.Enter();
        return phone;
    }

    /// <summary>The tutorial's line: it shows the text, and a touch on the finished line closes it.</summary>
    static void Say(int text)
    {
        TutorialText box = Tutorial.Tutorial_Text;
        // The wait ends only when the box is visible and its text has finished typing (isEnd),
        // because the touch that follows is meant to close a finished line.
        Phone.Until(() => box.gameObject.activeSelf && box.lb_Text.isEnd, 60);
        Assert.Equal(Tables.GetLocalizeText(text), box.lb_Text.m_Text.text);
        Device.Touch();
        // The half second lets the next tutorial step appear before the caller's next tap or
        // check.
        Phone.Run(0.5f);
    }

    /// <summary>The highlighted button (its copy over the dimmed screen) is the one the player taps.</summary>
    static void TapHighlighted(Phone phone, string name)
    {
        // Single throws unless exactly one copy under CopyParent is active, so two highlights at
        // once fail the test.
        Transform copy = Tutorial.Tutorial_UI.CopyParent.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf);
        // The copy's name is the path's last segment with any "#n" index dropped, plus "(Clone)":
        // "Plan_Result/btn_Start" gives "btn_Start(Clone)", and "btn_This#1" gives
        // "btn_This(Clone)".
        Assert.Equal(name.Split('/').Last().Split('#')[0] + "(Clone)", copy.name);
        phone.Tap(name);
    }

    /// <summary>A product of the Nth type's Nth item from plan to its end, the plan and the sale cut short.</summary>
    static void Make(Phone phone, int type, int item)
    {
        phone.Tap("btn_Product");
        phone.Tap("btn_This#" + type);
        phone.Tap("btn_This#" + item);
        // 500 goes into the material amount before confirming; the same amount is typed during the
        // tutorial.
        Device.Type("btn_Input", "500");
        phone.Tap("Production_MaterialSelect/btn_Confirm");
        phone.Tap("btn_This#1");
        Phone.Run(3);
        // btn_TouchGold is the tap that cuts the plan short; the same tap at 60 cuts the sale
        // short.
        phone.Tap("btn_TouchGold");
        Phone.Run(10);
        phone.Tap("Plan_Result/btn_Start");
        // Starting the plan result does not reach Sell_Selling at once, so the next tap waits up
        // to 5 for it.
        Phone.Until(() => Info.productStep == ProductStep.Sell_Selling, 5);
        phone.Tap("btn_TouchGold");
        Phone.Run(10);
        phone.Tap("Sell_Result/btn_Confirm");
    }

    [Fact]
    public void ANewPlayerGoesThroughTheBasicTutorialByItsHighlightedTapsAndNotAgain()
    {
        // A plain Phone is used here, not Signed, so StartTutorial keeps the server's default and
        // the basic tutorial starts on entry.
        using (var phone = new Phone())
        {
            phone.Launch("Tuto@example.com");
            phone.Enter("Tuto");
            Say(10000);
            TapHighlighted(phone, "btn_Product");
            Say(10001);
            TapHighlighted(phone, "btn_This#1");
            Say(10002);
            TapHighlighted(phone, "btn_This#1");
            Say(10003);
            phone.Tap("Direct_SelectMaterial/btn_Close");
            Say(10004);
            TapHighlighted(phone, "Production_MaterialSelect/btn_Input");
            Device.Type("btn_Input", "500");
            TapHighlighted(phone, "Production_MaterialSelect/btn_Confirm");
            Say(10005);
            TapHighlighted(phone, "btn_This#1");
            // The plan info popup opens on its own after the highlighted choice and has to be
            // closed before planning can go on.
            Phone.Until(() => Tutorial.Tutorial_UI.pop_PlanInfoMationUI.gameObject.activeSelf, 5);
            phone.Tap("pop_PlanInfoMationUI/btn_Close");
            while (Info.productStep == ProductStep.Plan_Planing) phone.Tap("WangIngeo");
            Say(10006);
            TapHighlighted(phone, "Plan_Result/btn_Start");
            Phone.Until(() => Tutorial.Tutorial_UI.pop_SellInfoMationUI.gameObject.activeSelf, 5);
            phone.Tap("pop_SellInfoMationUI/btn_Close");
            Say(10007);
            TapHighlighted(phone, "Sell_Result/btn_Confirm");
            Assert.Equal(Tables.GetLocalizeText(10008), Singleton<PopupManager>.Instance.pop_Check.lb_Title.text);
            // When the tutorial ends it is saved as 0 on the server, which is why the relaunch
            // below shows nothing.
            Assert.Equal(0, phone.Server.Find("Tuto@example.com").Tutorial);

            phone.Launch("Tuto@example.com");
            phone.Enter();
            Assert.False(Tutorial.Tutorial_Text.gameObject.activeSelf || Tutorial.Tutorial_UI.gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TheTaskShowsItsMarkersCountsTheOtherJobsProgressAndItsRewardBringsTheNext()
    {
        using (Phone phone = Signed("Quest"))
        {
            QuestManager quests = Singleton<QuestManager>.Instance;
            Assert.Equal(Tables.GetLocalizeText(2000), Bar.lb_Name.text);
            Assert.Equal("0 / 1", Bar.lb_Count.text);
            OfficeUI office = Singleton<OfficeUI>.Instance;
            // The markers are listed in the order the taps reach them: staff tab, first staff row,
            // rank-up, education.
            Assert.Equal(new[] { office.Noti_Sawon, office.sawonUI.li_Contents[0].go_Noti, office.Popup_SawonInfo.go_Noti_RankUp, office.Popup_SawonInfo.pop_Education.go_Noti }, quests.li_Noti);
            Assert.All(quests.li_Noti, n => Assert.True(n.activeSelf));

            phone.Tap("btn_Sawon");
            phone.Tap("btn_This#1");
            phone.Tap("Popup_SawonInfo/btn_RankUp");
            phone.Tap("pop_Education/btn_Education");
            NoticePopup notice = Singleton<PopupManager>.Instance.pop_NoticePopup;
            Assert.True(notice.gameObject.activeSelf);
            Assert.Equal(Tables.GetLocalizeText(2000), notice.lb_Quest.text);
            Assert.Empty(quests.li_Noti);
            Company server = phone.Server.Find("Quest@example.com");
            // The server saves the quest index and its count: quest 0 with 1 done, while the
            // reward is still unclaimed.
            Assert.Equal(new[] { 0, 1 }, new[] { server.Quest, server.QuestCount });
            Phone.Run(3);
            // The notice popup closes by itself within the 3 seconds.
            Assert.False(notice.gameObject.activeSelf);

            phone.Tap("Popup_SawonInfo/btn_Close");
            long gold = server.Gold;
            phone.Tap("GPB_Normal/btn_Quest");
            Phone.Run(1);
            Assert.Equal(gold + 1000, server.Gold);
            // Claiming moves to the next index and resets the count to 0; the bar then shows the
            // next quest's name and three new markers.
            Assert.Equal(new[] { 1, 0 }, new[] { server.Quest, server.QuestCount });
            Assert.Equal(Tables.GetLocalizeText(2001), Bar.lb_Name.text);
            Assert.Equal(3, quests.li_Noti.Count);

            Make(phone, 1, 1);
            Assert.Equal(new[] { 1, 1 }, new[] { server.Quest, server.QuestCount });
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TheLaterSectionsComeAtLevels6And12AndWithTheHireOfQuest1020()
    {
        // The level is set one below 6 so that the sale made by Make raises the company to 6 and
        // opens the office section.
        using (Phone phone = Signed("Office", s => s.StartGold = 200000, c => c.Level = 5))
        {
            Make(phone, 2, 1);
            phone.Tap("Popup_LvUp/btn_Confirm");
            Say(10009);
            Company server = phone.Server.Find("Office@example.com");
            long gold = server.Gold;
            TapHighlighted(phone, "btn_Disposition");
            TapHighlighted(phone, "dispositionUI/btn_OfficeUp");
            TapHighlighted(phone, "pop_BuyOffice/btn_Confirm");
            TapHighlighted(phone, "Popup_OfficeUp/btn_Confirm");
            Say(10010);
            // The section's upgrade is free.
            Assert.Equal(new long[] { 0, 1510002, gold }, new long[] { server.Tutorial, server.Office, server.Gold });
            Assert.True(Singleton<PopupManager>.Instance.pop_YesNo.gameObject.activeSelf);
        }
        // Level 11 plus six saved products; the sale lifts the company to 12, which opens the
        // section behind btn_Friend.
        using (Phone phone = Signed("MnA", null, c =>
        {
            c.Level = 11;
            for (int i = 1; i <= 6; i++) c.Products.Add(new Product { SU = 1012000 + i * 100, SV = 6, SW = 10, SX = 1 });
        }))
        {
            Make(phone, 3, 1);
            phone.Tap("Popup_LvUp/btn_Confirm");
            Say(10012);
            TapHighlighted(phone, "btn_Friend");
            Say(10013);
            // After text 10013 the saved stage is still MnA, so this section continues beyond the
            // taps shown here.
            Assert.Equal(TutorialPrograss.MnA, (TutorialPrograss)phone.Server.Find("MnA@example.com").Tutorial);
        }
        // StartQuest 20 and level 8: hiring the fourth staff row through pop_UseGoods opens the
        // sale-place section.
        using (Phone phone = Signed("Place", s => { s.StartGold = 100000; s.StartQuest = 20; }, c => c.Level = 8))
        {
            phone.Tap("btn_Sawon");
            phone.Tap("btn_This#4");
            phone.Tap("pop_UseGoods/btn_Confirm");
            Say(10018);
            TapHighlighted(phone, "btn_Disposition");
            TapHighlighted(phone, "dispositionUI/btn_SPUp");
            TapHighlighted(phone, "pop_BuyOffice/btn_Confirm");
            TapHighlighted(phone, "pop_Check/btn_Confirm");
            Say(10019);
            Company server = phone.Server.Find("Place@example.com");
            // The section ends with Tutorial 0 and two sale places, and the hire counts once
            // toward quest 20.
            Assert.Equal(new[] { 0, 2, 20, 1 }, new[] { server.Tutorial, server.SalePlaces.Count, server.Quest, server.QuestCount });
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ASectionWhoseWorkIsDoneIsSkippedAndSavedAsDone()
    {
        // The stage is set to Office, but the record already holds the upgraded office, so on
        // entry the client finds nothing left to do, clears the stage and saves 0.
        using (Phone phone = Signed("Done", s => s.StartTutorial = (int)TutorialPrograss.Office, c => c.Office = 1510002))
        {
            Assert.Equal(TutorialPrograss.None, Info.TutoPrograss);
            Assert.Equal(0, phone.Server.Find("Done@example.com").Tutorial);
            Assert.False(Tutorial.Tutorial_Text.gameObject.activeSelf);
        }
        // The same applies to the sale-place stage when the record already holds the added sale
        // place.
        using (Phone phone = Signed("Done2", s => s.StartTutorial = (int)TutorialPrograss.SalePlace, c => c.SalePlaces.Add(1720002)))
        {
            Assert.Equal(0, phone.Server.Find("Done2@example.com").Tutorial);
            Assert.False(Tutorial.Tutorial_Text.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ARepeatQuestCountsSalesOfItsLevelThenTheNextIsDrawnFromTheLevelWindow()
    {
        // Row 148: the yearly task of level 1 (3001), three sales; two are saved on the server already. The company is at level 20.
        using (Phone phone = Signed("Repeat", s => { s.StartQuest = 148; s.StartGold = 100000; }, c => { c.QuestCount = 2; c.Level = 20; }))
        {
            Assert.Equal("2 / 3", Bar.lb_Count.text);
            Make(phone, 1, 1);
            // TaskParam is still 2 after the first item's sale; only the second item's sale below
            // raises the count to 3.
            Assert.Equal(2, Info.TaskParam);
            phone.Tap("End_Product/btn_Confirm");
            Make(phone, 1, 2);
            Company server = phone.Server.Find("Repeat@example.com");
            Assert.Equal(new[] { 148, 3 }, new[] { server.Quest, server.QuestCount });
            phone.Tap("End_Product/btn_Confirm");

            phone.Tap("GPB_Normal/btn_Quest");
            Phone.Run(1);
            // After claiming a repeat quest, the server holds -1 and the bar shows its empty
            // marker until a new quest is drawn.
            Assert.Equal(-1, server.Quest);
            Assert.True(Bar.go_None.activeSelf);
            Phone.Until(() => server.Quest != -1, 70);
            QuestData next = Tables.m_QuestData[server.Quest];
            Assert.NotEqual(0, next.RepeatType);
            // The drawn quest must also repeat. Either RepeatType is 1, or originID % 1000 lies in
            // 11..20; for example 3015 gives 15, which passes.
            Assert.True(next.RepeatType == 1 || next.originID % 1000 > 10 && next.originID % 1000 <= 20, next.originID.ToString());
            Assert.Empty(Engine.Errors);
        }
    }
}
