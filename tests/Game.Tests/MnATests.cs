/*
 * Plays M&A battles against rival companies seeded on the server. Each test starts from a company
 * lifted to level 12 on the server and logged in again, so the client loads that state. A battle
 * runs the same tapped product cycle as a normal sale, and the tests then check the result screen
 * and the server's Subs and Mains contract lists, grade, gold and keys. Further tests cover
 * refusal when no rival qualifies, the 30-key price for removing a main contractor, and the
 * twelve-day settlement.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>M&amp;A from product level 12 against the other companies on the server; then the rules it rests on.</summary>
public class MnATests
{
    /// <summary>
    /// These shortcuts look the singletons up on every access instead of caching them, since each
    /// Launch resets the engine.
    /// </summary>
    static CompanyManager.CompanyInfo Info { get { return Phone.Company; } }
    static TableDataManager Tables { get { return Singleton<TableDataManager>.Instance; } }
    static PopupManager Popups { get { return Singleton<PopupManager>.Instance; } }
    static MnAUI MnA { get { return Singleton<MnAUI>.Instance; } }

    /// <summary>
    /// Every rival is at level 12, and RankSales decides whether it can be picked: a battle needs a
    /// rival whose sales are below the player's 1,000.
    /// </summary>
    static Company Rival(string name, long sales) { return new Company { Email = name + "@example.com", Name = name, Level = 12, RankSales = sales }; }

    /// <summary>A company signed up beside the rivals, then played again at product level 12, its last sale 1,000, in the given state.</summary>
    static Phone AtLevel12(string name, Action<Company> state, params Company[] rivals)
    {
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
        // The rivals are added before sign-up, so they are already on the server when the client
        // first loads.
        phone.Server.Companies.AddRange(rivals);
        phone.Launch(name + "@example.com");
        phone.Enter(name);
        // The company is created by name first, then edited directly on the server and relaunched
        // without a name, so the client picks up level 12, sales of 1,000 and the callback's
        // changes.
        Company me = phone.Server.Find(name + "@example.com");
        me.Level = 12;
        me.RankSales = 1000;
        if (state != null) state(me);
        phone.Launch(name + "@example.com");
        phone.Enter();
        return phone;
    }

    /// <summary>From the battle's opening through a product cycle (second item of the first type) to the M&amp;A result.</summary>
    static MnA_Result Battle(Phone phone, bool tapPassersBy)
    {
        Sell(phone, tapPassersBy);
        // Find includes inactive objects, so the result screen is found before it shows and then
        // awaited for up to 10 simulated seconds.
        MnA_Result result = Phone.Find<MnA_Result>();
        Phone.Until(() => result.gameObject.activeInHierarchy, 10);
        return result;
    }

    /// <summary>From the choice of type through a product cycle (second item of the first type) to the sale's end.</summary>
    static void Sell(Phone phone, bool tapPassersBy)
    {
        // Taps only land once the step is type selection and its popup is actually shown.
        Phone.Until(() => Info.productStep == ProductStep.Plan_TypeSelect && Phone.Find<TypeSelectPopup>().gameObject.activeInHierarchy, 5);
        phone.Tap("btn_This#1");
        phone.Tap("btn_This#2");
        // Typing the selected item's stored material value gives the exact-match amount.
        Device.Type("btn_Input", Info.Dic_MaterialValue[Info.SelectItem.id].ToString());
        phone.Tap("Production_MaterialSelect/btn_Confirm");
        phone.Tap("btn_This#1");
        Phone.Until(() => Info.productStep == ProductStep.Plan_Planing, 5);
        // Each WangIngeo tap advances the plan, and any open event popup is closed first so that
        // it does not sit in front of the tap.
        while (Info.productStep == ProductStep.Plan_Planing)
        {
            if (Popups.pop_EventNormal.gameObject.activeSelf) phone.Tap("pop_EventNormal/btn_Confirm");
            phone.Tap("WangIngeo");
        }
        // Ten seconds let the plan result finish revealing before its start button is tapped.
        Phone.Run(10);
        phone.Tap("Plan_Result/btn_Start");
        Phone.Until(() => Info.productStep == ProductStep.Sell_Selling, 5);
        while (Info.productStep == ProductStep.Sell_Selling)
        {
            if (tapPassersBy)
                foreach (Passerby p in MainManager.Instance.Current_Saleplace.List_Passerby.ToList())
                    UIEventListener.Get(p.gameObject).onClick(p.gameObject);
            Phone.Run(0.5f);
        }
    }

    [Fact]
    public void BattleWonTakesTheRivalAsSubCompanyRaisesTheGradeAndTheSubIsRemoved()
    {
        using (Phone phone = AtLevel12("Winner", null, Rival("Rival", 1)))
        {
            phone.Tap("btn_Friend");
            Assert.Equal("0/1", MnA.BattleUI.lb_SubContValue.text);
            phone.Tap("btn_Start");
            Assert.True(Info.isMnA);
            Assert.Equal("Rival", MnA.MnAStart.lb_TargetName.text);
            MnA_Result result = Battle(phone, true);
            // TotalSales is read before confirming, because the win must add exactly this amount
            // to the start gold on the server.
            long sales = Info.TotalSales;
            Assert.True(sales > 0 && result.Win.activeSelf);
            // Comparing against the formatted table strings keeps the check independent of the
            // language that is loaded.
            Assert.Equal(string.Format(Tables.GetLocalizeText(283), "Rival", Tables.GetLocalizeText(267)), result.lb_ResultInfo.text);

            phone.Tap("MnA_ResultUI/btn_Confirm");
            Company server = phone.Server.Find("Winner@example.com");
            Contract sub = Assert.Single(server.Subs);
            // The tuples compare both fields at once: the contract names the rival and carries an
            // SW of 1, the same figure given as the rival's RankSales.
            Assert.Equal(Tuple.Create("Rival", 1L), Tuple.Create(sub.CN, sub.SW));
            Assert.Equal(phone.Server.StartGold + sales, server.Gold);
            // One win moves the grade from 0 to 1, and the grade-up popup announces it after the
            // product ends.
            Assert.Equal(1, server.Grade);
            Assert.False(Info.isMnA);
            phone.Tap("End_Product/btn_Confirm");
            Assert.True(Phone.Find<MnAGradeUpPopup>().gameObject.activeSelf);
            Assert.Equal(Tables.GetLocalizeText(1951), Phone.Find<MnAGradeUpPopup>().lb_Name.text);
            phone.Tap("Popup_MnAUp/btn_Confirm");

            phone.Tap("btn_Friend");
            phone.Tap("btn_SubCont");
            // The #1 suffix picks the first delete button, and the removal must clear both the
            // server's Subs and the client's li_SubCont.
            phone.Tap("btn_Delete_Sub#1");
            phone.Tap("pop_YesNo/btn_Confirm");
            Assert.Empty(server.Subs);
            Assert.Empty(Info.li_SubCont);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void AfterASaleTheEventButtonOffersABattleWithARivalOfLowerSales()
    {
        using (Phone phone = AtLevel12("Random", null, Rival("Rival", 1)))
        {
            phone.Tap("btn_Product");
            Sell(phone, true);
            Phone.Run(10);
            phone.Tap("Sell_Result/btn_Confirm");
            phone.Tap("End_Product/btn_Confirm");
            // Finishing a sale while a lower-sales rival exists sets the random M&A flag that the
            // event button then acts on.
            Assert.True(Singleton<GameEventManager>.Instance.isRandomMnA);

            phone.Tap("btn_MnABattle");
            Assert.True(Info.isMnA);
            Assert.Equal("Rival", MnA.MnAStart.lb_TargetName.text);
            Phone.Until(() => Info.productStep == ProductStep.Plan_TypeSelect && Phone.Find<TypeSelectPopup>().gameObject.activeInHierarchy, 5);
            // Once the offered battle has begun, the event button is no longer shown.
            Assert.False(Singleton<OfficeUI>.Instance.Button_Event.btn_MnABattle.activeInHierarchy);
        }
    }

    [Fact]
    public void BattleLostMakesTheRivalAMainContractorRemovedFor30Keys()
    {
        // With 40 keys the 30-key removal can go ahead, leaving 10.
        using (Phone phone = AtLevel12("Loser", me => me.Key = 40, Rival("Rival", 1)))
        {
            phone.Tap("btn_Friend");
            phone.Tap("btn_Start");
            // With no taps on the passers-by, this battle is expected to end in a loss.
            MnA_Result result = Battle(phone, false);
            Assert.True(result.Lose.activeSelf);
            Assert.Equal(string.Format(Tables.GetLocalizeText(283), "Rival", Tables.GetLocalizeText(265)), result.lb_ResultInfo.text);
            phone.Tap("MnA_ResultUI/btn_Confirm");
            Company server = phone.Server.Find("Loser@example.com");
            Contract main = Assert.Single(server.Mains);
            Assert.Equal(Tuple.Create("Rival", 1L), Tuple.Create(main.CN, main.SW));
            Assert.Equal(0, server.Grade);
            phone.Tap("End_Product/btn_Confirm");

            phone.Tap("btn_Friend");
            Assert.Equal("1/3", MnA.BattleUI.lb_MainContValue.text);
            phone.Tap("btn_MainCont");
            phone.Tap("btn_Delete_Main");
            Assert.Equal(string.Format(Tables.GetLocalizeText(295), 30), Popups.pop_YesNo.lb_Desc.text);
            // A removal that the server fails costs nothing.
            phone.Server.Failing.Add(26);
            phone.Tap("pop_YesNo/btn_Confirm");
            Assert.Single(server.Mains);
            Assert.Equal(40, server.Key);

            // Clearing the failing set lets the retry go through: 40 - 30 leaves 10 keys, and the
            // empty-list label shows.
            phone.Server.Failing.Clear();
            phone.Tap("btn_Delete_Main");
            phone.Tap("pop_YesNo/btn_Confirm");
            Assert.Empty(server.Mains);
            Assert.Equal(10, server.Key);
            Assert.True(MnA.MainContUI.lb_Empty.gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void MainContractorChallengedAndBeatenEndsTheContract()
    {
        // The seeded Boss contract has a matching rival on the server, so the challenge has a
        // company to fight.
        using (Phone phone = AtLevel12("Rebel", me => me.Mains.Add(new Contract { CN = "Boss", SW = 1, RL = 12 }), Rival("Boss", 1)))
        {
            phone.Tap("btn_Friend");
            phone.Tap("btn_MainCont");
            phone.Tap("btn_Challenge");
            MnA_Result result = Battle(phone, true);
            Assert.Equal(string.Format(Tables.GetLocalizeText(287), "Boss"), result.lb_ResultInfo.text);
            phone.Tap("MnA_ResultUI/btn_Confirm");
            Company server = phone.Server.Find("Rebel@example.com");
            // Beating the main contractor ends that contract without adding a subsidiary, so both
            // lists end up empty.
            Assert.Empty(server.Mains);
            Assert.Empty(server.Subs);
        }
    }

    [Fact]
    public void NoBattleWithoutARivalOfLowerSalesNotYetContracted()
    {
        // Boss has lower sales but is already a main contractor, and Giant's 5,000 is above the
        // player's 1,000, so no rival qualifies.
        using (Phone phone = AtLevel12("Alone", me => me.Mains.Add(new Contract { CN = "Boss", SW = 1 }), Rival("Boss", 1), Rival("Giant", 5000)))
        {
            phone.Tap("btn_Friend");
            phone.Tap("btn_Start");
            Assert.Equal(Tables.GetLocalizeText(404), Popups.pop_Warning.lb_Desc.text);
            Assert.False(Info.isMnA);
            // The refusal leaves no battle state behind: isMnA stays false and the start screen is
            // not shown.
            Assert.False(MnA.MnAStart.gameObject.activeSelf);
        }
    }

    [Fact]
    public void RemovingAMainContractorWithFewerThan30KeysOffersKeysInstead()
    {
        using (Phone phone = AtLevel12("Poor", me => me.Mains.Add(new Contract { CN = "Boss", SW = 1 }), Rival("Boss", 1)))
        {
            phone.Tap("btn_Friend");
            phone.Tap("btn_MainCont");
            phone.Tap("btn_Delete_Main");
            Assert.Equal(Tables.GetLocalizeText(327), Popups.pop_YesNo.lb_Title.text);
            // Cancelling this prompt must leave both the contract and the StartKey balance
            // unchanged.
            phone.Tap("pop_YesNo/btn_Cancel");
            Company server = phone.Server.Find("Poor@example.com");
            Assert.Single(server.Mains);
            Assert.Equal(phone.Server.StartKey, server.Key);
        }
    }

    [Fact]
    public void EveryTwelveDaysTheSettlementPaysTheSubsGoldLessTheMainContractors()
    {
        using (Phone phone = AtLevel12("Settle", me =>
        {
            // Day 115 puts the next multiple of twelve, day 120, within the ten seconds awaited.
            me.Day = 115;
            me.Subs.Add(new Contract { CN = "Sub", SW = 1000 });
            me.Mains.Add(new Contract { CN = "Boss", SW = 2000 });
        }))
        {
            MnACalculate settlement = Singleton<OfficeUI>.Instance.MnACalc;
            Phone.Until(() => settlement.gameObject.activeSelf, 10);
            Assert.Equal(120, Info.Day);
            // Against contracts of SW 2,000 for the main and 1,000 for the sub, the main side
            // reads exactly 100, while the sub side may land anywhere from 290 to 310, so it is
            // parsed from its label, thousands separators allowed.
            Assert.Equal("100", settlement.lb_MainGoldValue.text);
            long sub = long.Parse(settlement.lb_SubGoldValue.text, NumberStyles.AllowThousands);
            Assert.InRange(sub, 290, 310);
            Phone.Run(1);
            Company server = phone.Server.Find("Settle@example.com");
            // One simulated second after the panel shows, the server gold has moved by the sub
            // amount less the main's 100.
            Assert.Equal(phone.Server.StartGold + sub - 100, server.Gold);

            phone.Tap("MnACalc/btn_Close");
            Assert.False(settlement.gameObject.activeSelf);
            // Game days keep passing while the panel is open, so only a range of 122 to 124 is
            // checked.
            Assert.InRange(server.Day, 122, 124);
        }
    }
}
