/*
 * Walks a product through its steps (type, item, material amount, target, plan, sale and result)
 * with the tap helpers PlanTo, RunPlan and Sell, and checks the server's gold, RankSales and
 * product history. Further tests cover cancelling mid-plan, the touch-gold shortcut, bought auto
 * sales, idle income that survives a restart through a prefs file, the union sale under a Korean
 * UI culture, the pricing and grading formulas called directly, and the stored material value with
 * its key-priced hint. The last test checks locked choices.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The product cycle, automatic sales and union sales; then the rules they rest on.</summary>
public class ProductTests
{
    static CompanyManager.CompanyInfo Info { get { return Phone.Company; } }

    static Phone Signed(string company, Action<GameServer> setup = null)
    {
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
        // The optional setup edits the server's start values before Launch, so they apply to the
        // new account.
        if (setup != null) setup(phone.Server);
        phone.Launch(company + "@example.com");
        phone.Enter(company);
        return phone;
    }

    /// <summary>From the office to the plan's start: the Nth type, the Nth of its items, the amount, the first target.</summary>
    static void PlanTo(Phone phone, int type, int item, string amount)
    {
        phone.Tap("btn_Product");
        phone.Tap("btn_This#" + type);
        phone.Tap("btn_This#" + item);
        Device.Type("btn_Input", amount);
        phone.Tap("Production_MaterialSelect/btn_Confirm");
        // The #N suffix picks the Nth visible choice at each step, so this final tap takes the
        // first target.
        phone.Tap("btn_This#1");
    }

    /// <summary>Through the plan to its revealed result, tapping the staff and closing the plan's events.</summary>
    static void RunPlan(Phone phone)
    {
        Phone.Until(() => Info.productStep == ProductStep.Plan_Planing, 5);
        // Each WangIngeo tap advances the plan, with any event popup closed first, and the ten
        // seconds after the loop let the result reveal finish.
        while (Info.productStep == ProductStep.Plan_Planing)
        {
            if (Singleton<PopupManager>.Instance.pop_EventNormal.gameObject.activeSelf) phone.Tap("pop_EventNormal/btn_Confirm");
            phone.Tap("WangIngeo");
        }
        Phone.Run(10);
    }

    /// <summary>Through the sale place to the sales result, tapping the passers-by if asked.</summary>
    static void Sell(Phone phone, bool tap)
    {
        phone.Tap("Plan_Result/btn_Start");
        Phone.Until(() => Info.productStep == ProductStep.Sell_Selling, 5);
        while (Info.productStep == ProductStep.Sell_Selling)
        {
            if (tap)
                foreach (Passerby p in MainManager.Instance.Current_Saleplace.List_Passerby.ToList())
                    UIEventListener.Get(p.gameObject).onClick(p.gameObject);
            Phone.Run(0.5f);
        }
        // Ten more seconds let the sales result screen settle before the caller reads it.
        Phone.Run(10);
    }

    [Fact]
    public void ProductGoesFromTypeToSalesResultAndTheNextStarts()
    {
        using (Phone phone = Signed("Cycle"))
        {
            // PlanTo(1, 2) picks the item that the product record later shows as 1011200, and
            // typing its stored material value gives the exact match.
            PlanTo(phone, 1, 2, Info.Dic_MaterialValue[1011200].ToString());
            RunPlan(phone);
            Assert.True(Info.PlanScore > 0);
            // The star text repeats ★ PlanGrade times, so a grade of 3 reads ★★★.
            Assert.Equal(new string('★', Info.PlanGrade), Find<Plan_ResultUI>().parentScp.GetPlanStarText());
            Sell(phone, true);
            Assert.True(Info.SaleCount > 0);
            Assert.Equal(ProductStep.Sell_Result, Info.productStep);
            Assert.Equal(Info.TotalSales.ToString("N0"), Find<Sell_ResultUI>().lb_TotalGetMoney_Value.text);
            Assert.Equal(TableDataManager.Instance.GetLocalizeText(62), Find<SellingBar>().lb_Timer.text);

            // Gold is read just before confirming, because the confirm adds this sale's TotalSales
            // to the server's gold.
            long gold = phone.Server.Find("Cycle@example.com").Gold;
            phone.Tap("Sell_Result/btn_Confirm");
            Company server = phone.Server.Find("Cycle@example.com");
            Assert.Equal(gold + Info.TotalSales, server.Gold);
            Assert.Equal(Info.TotalSales, server.RankSales);
            Product record = Assert.Single(server.Products);
            // The product record carries the item id in SU, the plan grade in SV and the sale
            // count in SX.
            Assert.Equal(new[] { 1011200, Info.PlanGrade, Info.SaleCount }, new[] { record.SU, record.SV, record.SX });
            // After this first finished product the server level is 1, and the level-up popup is
            // showing.
            Assert.Equal(1, server.Level);
            Assert.True(Find<LevelUpPopup>().gameObject.activeSelf);
            phone.Tap("Popup_LvUp/btn_Confirm");

            phone.Tap("End_Product/btn_Confirm");
            Assert.Equal(ProductStep.NotProduct, Info.productStep);
            phone.Tap("btn_Product");
            Assert.True(Find<TypeSelectPopup>().gameObject.activeSelf);

            // The next sale counts the waiting staff on a label of its own, over the sale place.
            phone.Tap("btn_This#1");
            phone.Tap("btn_This#2");
            Device.Type("btn_Input", Info.Dic_MaterialValue[1011200].ToString());
            phone.Tap("Production_MaterialSelect/btn_Confirm");
            phone.Tap("btn_This#1");
            RunPlan(phone);
            phone.Tap("Plan_Result/btn_Start");
            // Phone.Screen returns the device's view of the UI, so the path checks both the
            // label's parent and its clone name.
            Assert.Contains("UIRoot_Work/IdlePasseByCnt(Clone)", Phone.Screen);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ClosingMidPlanCostsTheCancelCostAndPlansAgainUnlessTheGoldIsShort()
    {
        // 300 start gold pays one cancel and leaves 100, so the cancel costs 200 and 100 is too
        // little for a second one.
        using (Phone phone = Signed("Cancel", s => s.StartGold = 300))
        {
            // The local function taps up to the target step, backs out and confirms the cost, so
            // both rounds do the same steps.
            void CloseAtTheTargetStep()
            {
                phone.Tap("btn_Product");
                phone.Tap("btn_This#1");
                phone.Tap("btn_This#1");
                Device.Type("btn_Input", "500");
                phone.Tap("Production_MaterialSelect/btn_Confirm");
                phone.Back();
                phone.Tap("pop_UseGoods/btn_Confirm");
            }
            CloseAtTheTargetStep();
            Assert.Equal(100, phone.Server.Find("Cancel@example.com").Gold);
            Assert.Equal(ProductStep.Plan_TypeSelect, Info.productStep);
            // After a paid cancel the plan starts again at type selection, with no type chosen and
            // the make screen hidden.
            Assert.Null(Info.SelectType);
            Assert.False(Find<ProductMakeUI>().gameObject.activeSelf);
            phone.Tap("pop_Check/btn_Confirm");

            CloseAtTheTargetStep();
            // The second time the 100 gold cannot pay: the shop prompt shows, the gold stays at
            // 100 and the step stays at target selection.
            Assert.True(Singleton<PopupManager>.Instance.pop_GoToShop.gameObject.activeSelf);
            Assert.Equal(100, phone.Server.Find("Cancel@example.com").Gold);
            Assert.Equal(ProductStep.Plan_TargetSelect, Info.productStep);
        }
    }

    [Fact]
    public void TouchGoldCheatSkipsThePlanAndTheSale()
    {
        using (Phone phone = Signed("Cheat"))
        {
            PlanTo(phone, 1, 1, "500");
            // Three seconds in, the plan is still running when the shortcut is tapped.
            Phone.Run(3);
            Assert.Equal(ProductStep.Plan_Planing, Info.productStep);
            phone.Tap("btn_TouchGold");
            Assert.Equal(ProductStep.Plan_Result, Info.productStep);
            Phone.Run(10);
            phone.Tap("Plan_Result/btn_Start");
            Phone.Until(() => Info.productStep == ProductStep.Sell_Selling, 5);
            phone.Tap("btn_TouchGold");
            Assert.Equal(ProductStep.Sell_Result, Info.productStep);
            // Skipping the sale this way leaves the sale count at 0.
            Assert.Equal(0, Info.SaleCount);
        }
    }

    [Fact]
    public void BoughtSalesAutoServesPassersByWithoutTaps()
    {
        // 20,000 gold pays for one auto-sales level at 10,000 and leaves 10,000.
        using (Phone phone = Signed("Auto", s => s.StartGold = 20000))
        {
            phone.Tap("btn_Auto");
            phone.Tap("autoUI/btn_Sales");
            Assert.Equal("Lv.0/10", Find<AutoUI>().li_Sales[0].lb_Level.text);
            phone.Tap("gr_Sales/go_Content(Clone)/btn_Buy#1");
            phone.Tap("pop_UseGoods/btn_Confirm");
            Company server = phone.Server.Find("Auto@example.com");
            // The server records level 1 under key 201, and the row label moves from Lv.0/10 to
            // Lv.1/10.
            Assert.Equal(1, server.Autos[201]);
            Assert.Equal(10000, server.Gold);
            Assert.Equal("Lv.1/10", Find<AutoUI>().li_Sales[0].lb_Level.text);
            phone.Tap("pop_Check/btn_Confirm");
            phone.Tap("autoUI/btn_Close");

            PlanTo(phone, 1, 1, "500");
            RunPlan(phone);
            // Sell is called without taps, so any counted sale comes from the bought auto sales.
            Sell(phone, false);
            Assert.True(Info.SaleCount > 0);
        }
    }

    [Fact]
    public void IdleIncomeOfPastSalesAddsUpOverGameTimeAndIsPaidOut()
    {
        using (Phone phone = Signed("Idle"))
        {
            Company server = phone.Server.Find("Idle@example.com");
            server.Products.Add(new Product { SU = 1011100, SV = 3, SW = 12345, SX = 10 });
            server.Products.Add(new Product { SU = 1011200, SV = 3, SW = 1000, SX = 10 });
            phone.Launch("Idle@example.com");
            // The stored time is written between Launch, whose engine reset clears the in-memory
            // prefs, and Enter, which loads the main scene.
            SecurityPlayerPrefs.SetInt("Idle@example.com1011100Time", 590);
            phone.Enter();
            // Nothing has stacked after five seconds, and 1,234 has after ten. From a stored 590,
            // ten seconds reach 600, and 1,234 matches a tenth of the first product's SW of
            // 12,345, rounded down.
            Phone.Run(5);
            Assert.Equal(0, Info.AutoStackGold);
            Phone.Run(5);
            Assert.Equal(1234, Info.AutoStackGold);

            phone.Tap("btn_Sales");
            phone.Tap("btn_MySales");
            Assert.Equal("1,234", Find<RankingUI>().lb_StackGold.text);
            phone.Tap("btn_GetGold");
            // Collecting adds the 1,234 to the server gold and resets the stack to 0.
            Assert.Equal(phone.Server.StartGold + 1234, server.Gold);
            Assert.Equal(0, Info.AutoStackGold);
        }
    }

    [Fact]
    public void StackedGoldIsThereAfterARestartAsTheSamePlayer()
    {
        // A unique temp file holds the prefs so that both launches share them, and finally deletes
        // it even when an assertion fails.
        string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        try
        {
            using (Phone phone = Signed("Restart"))
            {
                phone.Server.Find("Restart@example.com").Products.Add(new Product { SU = 1011100, SV = 3, SW = 12345, SX = 10 });
                phone.Launch("Restart@example.com", prefs);
                phone.Enter();
                // With no stored time, 600 simulated seconds give the same 1,234 as the 590 + 10
                // case above.
                Phone.Run(600);
                Assert.Equal(1234, Info.AutoStackGold);

                // The second launch with the same file must restore the stack rather than start
                // again from 0.
                phone.Launch("Restart@example.com", prefs);
                phone.Enter();
                Assert.Equal(1234, Info.AutoStackGold);
            }
        }
        finally { File.Delete(prefs); }
    }

    [Fact]
    public void UnionSaleRunsFromLevel24InKoreanAndItsSeasonPaysTheReward()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // The UI culture is switched to ko-KR and restored in finally, and the assembly-wide
        // attribute that disables parallel tests keeps the switch from reaching other tests.
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        try
        {
            using (Phone phone = Signed("Union", s => s.StartStaff.SD = s.StartStaff.SE = s.StartStaff.SF = s.StartStaff.SG = 60))
            {
                // At the starting level the union button is hidden, and raising the level to 24 on
                // the server and logging in again makes it available.
                Assert.False(Find<EventButton>().btn_UnionSales.activeSelf);
                Company server = phone.Server.Find("Union@example.com");
                server.Level = 24;
                phone.Launch("Union@example.com");
                phone.Enter();
                phone.Tap("btn_Product");
                phone.Back();
                phone.Tap("btn_UnionSales");
                Assert.True(Find<UnionSalesUI>().gameObject.activeSelf);
                phone.Tap("Popup_UnionSales/btn_Start");
                Assert.True(Info.isUnionSales);
                // The union start skips type and item choice and lands directly at material
                // selection, with SelectItem already set.
                Assert.Equal(ProductStep.Production_MaterialSelect, Info.productStep);
                Device.Type("btn_Input", Info.Dic_MaterialValue[Info.SelectItem.id].ToString());
                phone.Tap("Production_MaterialSelect/btn_Confirm");
                phone.Tap("btn_This#1");
                RunPlan(phone);
                Sell(phone, true);
                Assert.True(Info.TotalSales > 0);
                // The sale's TotalSales is recorded on the server as UnionSales.
                Assert.Equal(Info.TotalSales, server.UnionSales);

                // The season ends with the company's union sales in the Silver tier: its 30 points, no more.
                int points = server.Union;
                server.UnionSales = 500000;
                // The goal is set equal to the company's 500,000 union sales before the product
                // ends.
                phone.Server.UnionGoal = server.UnionSales;
                phone.Tap("Sell_Result/btn_Confirm");
                phone.Tap("End_Product/btn_Confirm");
                phone.Tap("btn_UnionSales");
                // Opening the union screen afterwards pays the reward: UnionRewarded is set, 30
                // points are added, and the client's UnionPoint matches the server.
                Assert.True(server.UnionRewarded);
                Assert.Equal(points + 30, server.Union);
                Assert.Equal(server.Union, Info.UnionPoint);
                Assert.True(Singleton<PopupManager>.Instance.pop_RewardPopup.gameObject.activeSelf);
            }
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void PlanGradeAndPriceComeFromMatchingAmountAndPlanScore()
    {
        using (Phone phone = Signed("Rules"))
        {
            // The formula methods are called directly on the make screen, with the selections set
            // by hand and no taps.
            ProductMakeUI make = Find<ProductMakeUI>();
            Info.SelectItem = Singleton<TableDataManager>.Instance.m_ProductItem[0];
            Info.SelectTarget = Singleton<TableDataManager>.Instance.m_SellTarget[0];
            Info.SelectMatAmount_1 = Info.Dic_MaterialValue[Info.SelectItem.id];
            Info.PlanScore = Info.SelectItem.devScore;
            // With the exact material amount and the item's devScore, the expected figures are
            // matching 100, plan 600, amount 300, six stars and a unit price of 220.
            Assert.Equal(100, make.GetMatchingScore());
            Assert.Equal(600, make.GetPlanScore());
            Assert.Equal(300, make.GetMatAmountScore());
            Assert.Equal(6, make.GetPlanStarCount());
            Assert.Equal(220, make.GetOneProductPrice());

            // With the second target, a plan score of 2 and an amount ten over the exact value,
            // the expected figures are matching 60, plan 240, amount 291 (ten off costs 9 points),
            // price 130 and grade 3.
            Info.SelectTarget = Singleton<TableDataManager>.Instance.m_SellTarget[1];
            Info.PlanScore = 2;
            Info.SelectMatAmount_1 += 10;
            Assert.Equal(60, make.GetMatchingScore());
            Assert.Equal(240, make.GetPlanScore());
            Assert.Equal(291, make.GetMatAmountScore());
            Assert.Equal(130, make.GetOneProductPrice());
            Assert.Equal(3, Info.PlanGrade);
            // An amount of 5000, far above the 150 to 899 value range, drops the amount score to
            // 30.
            Info.SelectMatAmount_1 = 5000;
            Assert.Equal(30, make.GetMatAmountScore());
        }
    }

    [Fact]
    public void MaterialValueIsKeptForTheWeekAndItsHintCostsKeys()
    {
        using (Phone phone = Signed("Hint", s => s.StartKey = 15))
        {
            Assert.All(Info.Dic_MaterialValue.Values, v => Assert.InRange(v, 150, 899));
            int value = Info.Dic_MaterialValue[1011100];
            // Reloading gives the same value back, so the value is read from storage and not drawn
            // again.
            Singleton<CompanyManager>.Instance.LoadMaterialValue();
            Assert.Equal(value, Info.Dic_MaterialValue[1011100]);

            phone.Tap("btn_Product");
            phone.Tap("btn_This#1");
            phone.Tap("btn_This#1");
            phone.Tap("btn_Hint");
            // Fifteen start keys pay for the hint exactly, leaving a balance of 0.
            phone.Tap("pop_UseGoods/btn_Confirm");
            Assert.Equal(0, phone.Server.Find("Hint@example.com").Key);
            // The hint text ends with a space followed by the item's actual material value.
            Assert.EndsWith(" " + value, Find<Production_MaterialSelectUI>().lb_Hint.text);
            // Back from the hint returns to material selection with the goods popup closed.
            phone.Back();
            Assert.Equal(ProductStep.Production_MaterialSelect, Info.productStep);
            Assert.False(Singleton<PopupManager>.Instance.pop_UseGoods.gameObject.activeSelf);
        }
    }

    [Fact]
    public void LockedTypesAndItemsAreRefused()
    {
        using (Phone phone = Signed("Locked"))
        {
            phone.Tap("btn_Product");
            // Type #3 is refused with a warning and the step unchanged, and under type 1, item #3
            // is also refused while item #2 moves on to material selection.
            phone.Tap("btn_This#3");
            Assert.True(Singleton<PopupManager>.Instance.pop_Warning.gameObject.activeSelf);
            Assert.Equal(ProductStep.Plan_TypeSelect, Info.productStep);
            phone.Tap("pop_Warning/btn_Confirm");

            phone.Tap("btn_This#1");
            phone.Tap("btn_This#3");
            Assert.Equal(ProductStep.Plan_ItemSelect, Info.productStep);
            phone.Tap("btn_This#2");
            Assert.Equal(ProductStep.Production_MaterialSelect, Info.productStep);
        }
    }

    static T Find<T>() where T : UnityEngine.Object { return Phone.Find<T>(); }
}
