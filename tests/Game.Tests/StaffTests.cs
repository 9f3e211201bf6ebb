/*
 * Drives a simulated phone through the staff screens by tapping buttons by path, then checks both
 * the UI labels and the company record held by the phone's server. Every test builds its phone
 * with Signed, which starts the company with chosen gold and cash, signs up and enters, and can
 * edit the server-side company before relaunching. Staff reads one staff record back from the
 * server by its SawonID, while Info and Popups reach the shared singleton popups that the taps
 * open. Several flows also require Engine.Errors to stay empty, so an exception thrown anywhere
 * fails them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The staff (hire, info, train, promote, hobby, reset, work and bench) and their costumes.</summary>
public class StaffTests
{
    /// <summary>A company past the tutorial; when <paramref name="state"/> is given, its server state is changed and the game entered again.</summary>
    static Phone Signed(string company, long gold, int cash, Action<Company> state = null)
    {
        // StartTutorial is zeroed before Launch so the new account does not begin in the tutorial;
        // gold and cash become the starting balances that later assertions subtract from.
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
        phone.Server.StartGold = gold;
        phone.Server.StartCash = cash;
        // The company name is reused as the mail local part, so the same address finds this
        // company's server record again in the callback.
        phone.Launch(company + "@example.com");
        phone.Enter(company);
        if (state != null)
        {
            state(phone.Server.Find(company + "@example.com"));
            // The callback edits the server record after the client has already loaded it, so
            // launching and entering again without a name is what makes the client see the edited
            // values.
            phone.Launch(company + "@example.com");
            phone.Enter();
        }
        return phone;
    }

    /// <summary>
    /// Single on both the company list and the staff list throws if the server holds more than one
    /// company or no staff with that id, so each test needs a fresh phone with exactly one company.
    /// </summary>
    static Staff Staff(Phone phone, SawonID id) { return phone.Server.Companies.Single().Staff.Single(s => s.SI == (int)id); }
    static SawonInfoPopup Info { get { return Singleton<OfficeUI>.Instance.Popup_SawonInfo; } }
    static PopupManager Popups { get { return Singleton<PopupManager>.Instance; } }

    [Fact]
    public void StaffAreHiredTrainedPromotedGivenAHobbyResetAndBenchedOnTheServer()
    {
        // The server company is set to level 2 before the hiring list opens; at that level the
        // second card shows a question mark and the third is locked.
        using (Phone phone = Signed("Staff", 100000, 1000, c => c.Level = 2))
        {
            phone.Tap("btn_Sawon");
            var cards = Singleton<OfficeUI>.Instance.sawonUI.li_Contents;
            Assert.True(cards[1].go_Question.activeSelf);
            Assert.True(cards[2].lb_Lock.gameObject.activeSelf);
            phone.Tap("btn_This#2");
            // The price is shown with a thousands separator, and confirming takes it from gold:
            // 100000 minus 5000 leaves the 95000 checked on the server.
            Assert.Equal("5,000", Popups.pop_UseGoods.lb_Price.text);
            phone.Tap("pop_UseGoods/btn_Confirm");
            Assert.True(Staff(phone, SawonID.GeumBungeo).SJ);
            Assert.Equal(95000, phone.Server.Companies.Single().Gold);
            Assert.Equal("Goldfish", cards[1].lb_name.text);
            Sawon hire = Phone.Company.List_Sawon.Single(s => s.m_SSIF.id == SawonID.GeumBungeo);
            // The new hire must get its own desk instead of sharing the first entry's desk.
            Assert.NotEqual(Phone.Company.List_Sawon[0].m_Desk, hire.m_Desk);
            // Tapping the same card again, now that it is hired, opens the info popup instead of
            // the purchase prompt.
            phone.Tap("btn_This#2");
            Assert.Equal("Goldfish", Info.lb_Name.text);
            phone.Tap("Popup_SawonInfo/btn_Close");
            phone.Tap("sawonUI/btn_Close");

            phone.Tap("WangIngeo");
            Assert.Equal("King Carp", Info.lb_Name.text);
            // Two education rounds must leave SB at 3, and the five stat rows must then show SD
            // through SH in that order.
            phone.Tap("Popup_SawonInfo/btn_RankUp");
            phone.Tap("pop_Education/btn_Education");
            phone.Tap("Popup_SawonInfo/btn_RankUp");
            phone.Tap("pop_Education/btn_Education");
            Staff king = Staff(phone, SawonID.WangIngeo);
            Assert.Equal(3, king.SB);
            Assert.Equal(new[] { king.SD, king.SE, king.SF, king.SG, king.SH }.Select(v => v.ToString()), Info.li_Stat.Select(s => s.Value.text));

            // Promotion sets SA to the Sawon rank and drops SB back to 1, and the first office
            // entry's desk sprite switches to the Desk_01 art.
            phone.Tap("Popup_SawonInfo/btn_RankUp");
            phone.Tap("pop_RankUp/btn_RankUp");
            Assert.Equal((int)eRank.Sawon, king.SA);
            Assert.Equal(1, king.SB);
            Assert.EndsWith("Desk_01", Phone.Company.List_Sawon[0].m_Desk.m_Desk.sprite.name);
            Assert.True(Singleton<OfficeUI>.Instance.Popup_RankUp.gameObject.activeSelf);

            // Picking the first hobby raises SC to 1, and the label shows it against a limit of
            // 100, the same value the top-rank test fills.
            phone.Tap("Popup_SawonInfo/btn_Hobbit");
            phone.Tap("pop_HobbySelected/btn_Hobby_1");
            phone.Tap("hobbyPopup/btn_Hobby");
            Assert.Equal(1, king.SC);
            Assert.Equal("1/100", Info.lb_HobbyCount.text);

            // Reset is paid in cash, not gold: cash falls from 1000 to 700 while gold stays at
            // 95000. SA, SB and SC return to 0, 1 and 0, the stats return to 5, 5, 3, 3, 3, and
            // the desk returns to Desk_00.
            phone.Tap("Popup_SawonInfo/btn_Reset");
            phone.Tap("pop_UseGoods/btn_Confirm");
            Assert.Equal(new[] { 0, 1, 0, 5, 5, 3, 3, 3 }, new[] { king.SA, king.SB, king.SC, king.SD, king.SE, king.SF, king.SG, king.SH });
            Assert.Equal(95000, phone.Server.Companies.Single().Gold);
            Assert.Equal(700, phone.Server.Companies.Single().Cash);
            Assert.EndsWith("Desk_00", Phone.Company.List_Sawon[0].m_Desk.m_Desk.sprite.name);

            // Sending King Carp off work is allowed here because Goldfish is still working;
            // afterwards the client's office list holds a single entry.
            phone.Tap("Popup_SawonInfo/btn_Work");
            Assert.False(king.SJ);
            Assert.Single(Phone.Company.List_Sawon);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void CostumesAreBoughtWornTakenOffAndUpgraded()
    {
        using (Phone phone = Signed("Dress", 100000, 1000))
        {
            phone.Tap("WangIngeo");
            phone.Tap("Popup_SawonInfo/btn_Wardrobe");
            // The fourth wardrobe entry is the Neat Shirt. Buying it costs 3000 gold (100000 to
            // 97000) and also puts it on, so SK becomes 14100 and the first stat rises from 5 to
            // 7.
            phone.Tap("go_Content(Clone)/btn_This#4");
            Assert.Equal("Neat Shirt", Popups.pop_BuyCostume.lb_BuyName.text);
            phone.Tap("pop_BuyCostume/btn_Confirm");
            Staff king = Staff(phone, SawonID.WangIngeo);
            Assert.Equal(14100, king.SK);
            Assert.Equal(97000, phone.Server.Companies.Single().Gold);
            Assert.Equal("7", Info.li_Stat[0].Value.text);

            // Tapping a costume that is owned and worn takes it off: SK returns to 14000 and the
            // first stat to 5. A third tap puts it on again.
            phone.Tap("go_Content(Clone)/btn_This#4");
            Assert.Equal(14000, king.SK);
            Assert.Equal("5", Info.li_Stat[0].Value.text);
            phone.Tap("go_Content(Clone)/btn_This#4");
            Assert.Equal(14100, king.SK);

            // The test expects this gold upgrade to succeed. It costs 1000 (97000 to 96000) and
            // sets SU to 1 on that costume. The stats go from 7, 5, 3, 3, 3 to 8, 6, 4, 4, 3, so
            // every row except the last rises by one.
            phone.Tap("pop_Wardrobe/btn_Upgrade");
            phone.Tap("pop_CostumeUpgrade/btn_Gold");
            Assert.Equal(1, king.Costumes.Single(c => c.SN == 14100).SU);
            Assert.Equal(96000, phone.Server.Companies.Single().Gold);
            Assert.Equal("Neat Shirt +1", Info.pop_Wardrobe.lb_CostumeName.text);
            Assert.Equal(new[] { "8", "6", "4", "4", "3" }, Info.li_Stat.Select(s => s.Value.text));
            Assert.Equal("+1", Singleton<OfficeUI>.Instance.Popup_UpgradeResult.lb_Stat.text);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void AHireWithoutTheMoneyIsRefused()
    {
        // With 1000 gold and 100 cash, both hire attempts are refused with the shop prompt. The
        // server must end with its one staff member and with both balances unchanged.
        using (Phone phone = Signed("Poor", 1000, 100, c => c.Level = 19))
        {
            phone.Tap("btn_Sawon");
            phone.Tap("btn_This#2");
            phone.Tap("pop_UseGoods/btn_Confirm");
            Assert.True(Popups.pop_GoToShop.gameObject.activeSelf);
            phone.Tap("pop_GoToShop/btn_Cancel");
            phone.Tap("btn_This#5");
            Assert.Equal("200", Popups.pop_UseGoods.lb_Price.text);
            phone.Tap("pop_UseGoods/btn_Confirm");
            Assert.True(Popups.pop_GoToShop.gameObject.activeSelf);
            Company server = phone.Server.Companies.Single();
            Assert.Single(server.Staff);
            Assert.Equal(1000, server.Gold);
            Assert.Equal(100, server.Cash);
        }
    }

    [Fact]
    public void TheLastWorkerStaysAndAFullOfficeTakesNoMore()
    {
        // A fresh company has a single staff member, so sending that one off work is refused with
        // a warning and SJ stays true.
        using (Phone phone = Signed("Last", 1000, 100))
        {
            phone.Tap("WangIngeo");
            phone.Tap("Popup_SawonInfo/btn_Work");
            Assert.True(Popups.pop_Warning.gameObject.activeSelf);
            Assert.True(Staff(phone, SawonID.WangIngeo).SJ);
        }
        using (Phone phone = Signed("Full", 1000, 100, c =>
        {
            // Three staff are added on the server, two with SJ set and one without, so the client
            // starts with three entries in its office list.
            c.Staff.Add(new Staff { SI = 2, SB = 1, SJ = true, SK = 24000 });
            c.Staff.Add(new Staff { SI = 3, SB = 1, SJ = true, SK = 14010 });
            c.Staff.Add(new Staff { SI = 4, SB = 1, SK = 14020 });
        }))
        {
            phone.Tap("btn_Sawon");
            phone.Tap("btn_This#4");
            // Putting the unset one to work is refused with a warning; SJ stays false and the
            // office list stays at three.
            phone.Tap("Popup_SawonInfo/btn_Work");
            Assert.True(Popups.pop_Warning.gameObject.activeSelf);
            Assert.False(Staff(phone, SawonID.GoDeungeo).SJ);
            Assert.Equal(3, Phone.Company.List_Sawon.Count);
        }
    }

    [Fact]
    public void NoPromotionPastTheTopRankAndNoHobbyPastTheLimit()
    {
        // SA, SB and SC are set to the top rank, 10 and 100. Both promotion and hobby must stop at
        // a warning before any popup opens, and gold stays untouched.
        using (Phone phone = Signed("Top", 100000000, 100, c => { c.Staff[0].SA = (int)eRank.Sajang; c.Staff[0].SB = 10; c.Staff[0].SC = 100; }))
        {
            phone.Tap("WangIngeo");
            phone.Tap("Popup_SawonInfo/btn_RankUp");
            Assert.True(Popups.pop_Warning.gameObject.activeSelf);
            Assert.False(Info.pop_RankUp.gameObject.activeSelf);
            Assert.False(Info.pop_Education.gameObject.activeSelf);
            phone.Tap("pop_Warning/btn_Confirm");

            phone.Tap("Popup_SawonInfo/btn_Hobbit");
            Assert.True(Popups.pop_Warning.gameObject.activeSelf);
            Assert.False(Info.pop_HobbySelected.gameObject.activeSelf);
            Assert.Equal(100000000, phone.Server.Companies.Single().Gold);
        }
    }

    [Fact]
    public void AFailedUpgradeCostsTheGoldAndLeavesTheCostume()
    {
        using (Phone phone = Signed("Fail", 100000, 100))
        {
            // The first step's chance made nil: the roll cannot succeed.
            Singleton<TableDataManager>.Instance.m_UpgradeCostume[0].chance = 0;
            phone.Tap("WangIngeo");
            phone.Tap("Popup_SawonInfo/btn_Wardrobe");
            phone.Tap("pop_Wardrobe/btn_Upgrade");
            phone.Tap("pop_CostumeUpgrade/btn_Gold");
            // A failed roll still opens the result popup, but with an empty stat label. SU stays 0
            // and the name keeps +0, yet gold still drops by 1000, from 100000 to 99000.
            Assert.True(Singleton<OfficeUI>.Instance.Popup_UpgradeResult.gameObject.activeSelf);
            Assert.Equal("", Singleton<OfficeUI>.Instance.Popup_UpgradeResult.lb_Stat.text);
            Assert.Equal(0, Staff(phone, SawonID.WangIngeo).Costumes.Single().SU);
            Assert.Equal(99000, phone.Server.Companies.Single().Gold);
            Assert.Equal("Basic Suit +0", Info.pop_Wardrobe.lb_CostumeName.text);
        }
    }
}
