using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 to 10: the product cycle, automatic sales and union sales; then the rules they rest on.</summary>
public class ProductTests
{
    static CompanyManager.CompanyInfo Info { get { return Phone.Company; } }

    static Phone Signed(string company, Action<GameServer> setup = null)
    {
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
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
        phone.Tap("btn_This#1");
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
        Phone.Run(10);
    }

    [Fact]
    public void ProductGoesFromTypeToSalesResultAndTheNextStarts()
    {
        using (Phone phone = Signed("Cycle"))
        {
            PlanTo(phone, 1, 2, Info.Dic_MaterialValue[1011200].ToString());
            Phone.Until(() => Info.productStep == ProductStep.Plan_Planing, 5);
            while (Info.productStep == ProductStep.Plan_Planing)
            {
                phone.Tap("WangIngeo");
            }
            Assert.True(Info.PlanScore > 0);
            Phone.Run(10);
            Assert.Equal(new string('★', Info.PlanGrade), Find<Plan_ResultUI>().parentScp.GetPlanStarText());
            Sell(phone, true);
            Assert.True(Info.SaleCount > 0);
            Assert.Equal(ProductStep.Sell_Result, Info.productStep);
            Assert.Equal(Info.TotalSales.ToString("N0"), Find<Sell_ResultUI>().lb_TotalGetMoney_Value.text);

            long gold = phone.Server.Find("Cycle@example.com").Gold;
            phone.Tap("Sell_Result/btn_Confirm");
            Company server = phone.Server.Find("Cycle@example.com");
            Assert.Equal(gold + Info.TotalSales, server.Gold);
            Assert.Equal(Info.TotalSales, server.RankSales);
            Product record = Assert.Single(server.Products);
            Assert.Equal(new[] { 1011200, Info.PlanGrade, Info.SaleCount }, new[] { record.SU, record.SV, record.SX });
            Assert.Equal(1, server.Level);
            Assert.True(Find<LevelUpPopup>().gameObject.activeSelf);
            phone.Tap("Popup_LvUp/btn_Confirm");

            phone.Tap("End_Product/btn_Confirm");
            Assert.Equal(ProductStep.NotProduct, Info.productStep);
            phone.Tap("btn_Product");
            Assert.True(Find<TypeSelectPopup>().gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ClosingMidPlanCostsTheCancelCostAndPlansAgainUnlessTheGoldIsShort()
    {
        using (Phone phone = Signed("Cancel", s => s.StartGold = 300))
        {
            for (int i = 0; i < 2; i++)
            {
                if (i == 0) phone.Tap("btn_Product");
                phone.Tap("btn_This#1");
                phone.Tap("btn_This#1");
                Device.Type("btn_Input", "500");
                phone.Tap("Production_MaterialSelect/btn_Confirm");
                phone.Back();
                phone.Tap("pop_UseGoods/btn_Confirm");
                Assert.Equal(100, phone.Server.Find("Cancel@example.com").Gold);
                if (i == 0)
                {
                    Assert.Equal(ProductStep.Plan_TypeSelect, Info.productStep);
                    Assert.Null(Info.SelectType);
                    Assert.False(Find<ProductMakeUI>().gameObject.activeSelf);
                    phone.Tap("pop_Check/btn_Confirm");
                    phone.Tap("btn_Product");
                }
            }
            Assert.True(Singleton<PopupManager>.Instance.pop_GoToShop.gameObject.activeSelf);
            Assert.Equal(ProductStep.Plan_TargetSelect, Info.productStep);
        }
    }

    [Fact]
    public void TouchGoldCheatSkipsThePlanAndTheSale()
    {
        using (Phone phone = Signed("Cheat"))
        {
            PlanTo(phone, 1, 1, "500");
            Phone.Run(3);
            phone.Tap("btn_TouchGold");
            Assert.Equal(ProductStep.Plan_Planing, Info.productStep);
            Singleton<Cheat>.Instance.isUseCheat = true;
            phone.Tap("btn_TouchGold");
            Assert.Equal(ProductStep.Plan_Result, Info.productStep);
            Phone.Run(10);
            phone.Tap("Plan_Result/btn_Start");
            Phone.Until(() => Info.productStep == ProductStep.Sell_Selling, 5);
            phone.Tap("btn_TouchGold");
            Assert.Equal(ProductStep.Sell_Result, Info.productStep);
            Assert.Equal(0, Info.SaleCount);
        }
    }

    static T Find<T>() where T : UnityEngine.Object { return Phone.Find<T>(); }
}
