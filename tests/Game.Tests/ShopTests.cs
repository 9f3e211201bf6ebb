/*
 * Covers the rankings, auto sales, shop purchases paid in cash or at the store, ads, post, options
 * and coupons, the screenshot and help popups, and Play Games reporting. Each test taps through a
 * simulated phone and compares the screen with the fake server's company record. Signed keeps the
 * tutorial off and can edit the saved record before relaunching, so the client starts from the
 * edited values. A store payment is marked with GoogleIAB.MarkPaid under a token; in these tests
 * cash arrives only when the server was also given a paid purchase under that same token.
 */
using System;
using System.Linq;
using GooglePlayGames;
using Xunit;

/// <summary>The rankings, the shop and the ads, post, options, screenshot and help, Play Games.</summary>
public class ShopTests
{
    /// <summary>A signed-up company past the tutorial; with a setup, changed on the server and entered again.</summary>
    static Phone Signed(string name, Action<Company> setup = null)
    {
        var phone = new Phone();
        // With StartTutorial 0 no tutorial appears, so the first tap reaches the normal screens.
        phone.Server.StartTutorial = 0;
        phone.Launch(name + "@example.com");
        phone.Enter(name);
        if (setup != null)
        {
            // The record is changed after sign-up, so a second launch and entry are needed for the
            // client to read it.
            setup(phone.Server.Find(name + "@example.com"));
            phone.Launch(name + "@example.com");
            phone.Enter();
        }
        return phone;
    }

    static PopupManager Popups { get { return Singleton<PopupManager>.Instance; } }
    /// <summary>
    /// Looks up localized text by table index, as the warning checks below expect.
    /// </summary>
    static string Text(int index) { return Singleton<TableDataManager>.Instance.GetLocalizeText(index); }

    [Fact]
    public void BothRankingsShowTheRivalsAndTheCompanysOwnPlace()
    {
        using (Phone phone = Signed("Me"))
        {
            // The rival is added after sign-up, so the phone is launched again to load a ranking
            // that includes it.
            phone.Server.Companies.Add(new Company { Email = "rival@example.com", Name = "Rival", KK = "rival", RankSales = 5000, WeekWin = 3 });
            phone.Launch("Me@example.com");
            phone.Enter();
            RankingUI ranking = Singleton<OfficeUI>.Instance.rankingUI;

            phone.Tap("btn_Sales");
            // The company's own row (MyRank) is also a RankContent, so it is removed to leave just
            // the ranked list.
            RankContent[] rows = ranking.GetComponentsInChildren<RankContent>().Where(r => r != ranking.MyRank).ToArray();
            Assert.Equal(new[] { "Rival", "Me" }, rows.Select(r => r.lb_CompanyName.text));
            Assert.Equal("5,000", rows[0].lb_GetGold.text);
            // Sales of 5000 against a new company's zero put the rival first and this company in
            // place 2.
            Assert.Equal("2", ranking.MyRank.lb_Rank.text);
            Assert.False(ranking.btn_GetGold.activeInHierarchy);

            phone.Tap("btn_MnARank");
            // rows is the same set of components read on the sales tab; switching tabs rewrites
            // their labels in place, so rows[0] now shows the M&A ranking.
            Assert.Equal("Rival", rows[0].lb_CompanyName.text);
            Assert.StartsWith("3", rows[0].lb_GetGold.text);
            Assert.Equal("2", ranking.MyRank.lb_Rank.text);
            Assert.StartsWith("0", ranking.MyRank.lb_GetGold.text);

            phone.Tap("btn_Reward");
            string rewards = Singleton<OfficeUI>.Instance.Popup_RankingReward.lb_Reward.text;
            // The reward popup has one line per RankReward table row, so the split count must
            // equal the table's size.
            Assert.Equal(Singleton<TableDataManager>.Instance.m_RankReward.Count, rewards.Split('\n').Length);
            Assert.EndsWith(" : 300", rewards.Split('\n')[0]);
        }
    }

    [Fact]
    public void AutoSalesRowsCountDownAndTheirGoldIsCollected()
    {
        using (Phone phone = Signed("Auto", c => c.Products.Add(new Product { SU = 1011100, SV = 3, SW = 12340, SX = 10 })))
        {
            phone.Tap("btn_Sales");
            phone.Tap("btn_MySales");
            // The one saved product shows up as exactly one MyRankContent row.
            MyRankContent row = Assert.Single(Singleton<OfficeUI>.Instance.rankingUI.GetComponentsInChildren<MyRankContent>());
            string timer = row.lb_ItemName.text;
            // The name label carries the countdown after a colour tag; two seconds later its text
            // has changed.
            Assert.Contains("[ff9900] 0", timer);
            Phone.Run(2);
            Assert.NotEqual(timer, row.lb_ItemName.text);

            Phone.Run(600);
            // After 600 seconds the stacked gold reads 1,234. Collecting it adds exactly that to
            // the server and resets the label to "0".
            Assert.Equal("1,234", Singleton<OfficeUI>.Instance.rankingUI.lb_StackGold.text);
            phone.Tap("btn_GetGold");
            Assert.Equal(phone.Server.StartGold + 1234, phone.Server.Find("Auto@example.com").Gold);
            Assert.Equal("0", Singleton<OfficeUI>.Instance.rankingUI.lb_StackGold.text);
        }
    }

    [Fact]
    public void GoodsBoughtWithCashChangeTheGoodsOnTheServer()
    {
        using (Phone phone = Signed("Buyer"))
        {
            phone.Tap("btn_Shop");
            // The first shop item costs 10 cash and gives 10000 gold, as the price label and the
            // server both show.
            phone.Tap("btn_Buy#1");
            Assert.Equal("10", Singleton<ShopUI>.Instance.buyPopup.lb_Price.text);
            phone.Tap("buyPopup/btn_Confirm");

            Company server = phone.Server.Find("Buyer@example.com");
            Assert.Equal(phone.Server.StartGold + 10000, server.Gold);
            Assert.Equal(phone.Server.StartCash - 10, server.Cash);
            Assert.Equal("10,000", Popups.pop_RewardPopup.lb_Value.text);
            // The main screen's cash label is rewritten from the server value in "n0" format.
            Assert.Equal(server.Cash.ToString("n0"), Singleton<MainUI>.Instance.lb.Cash.text);
        }
    }

    [Fact]
    public void APurchaseThatTheStorePaidIsCreditedByTheServer()
    {
        using (Phone phone = Signed("Payer"))
        {
            // The store reports item 6 paid under token-1, and the server holds a paid purchase
            // for that token worth 100 cash, so confirming credits it.
            GoogleIAB.MarkPaid("6", "token-1");
            phone.Server.AddPaidPurchase("token-1", 0, 100);
            phone.Tap("btn_Shop");
            phone.Tap("btn_Buy#6");
            phone.Tap("buyPopup/btn_Confirm");

            Assert.Equal(phone.Server.StartCash + 100, phone.Server.Find("Payer@example.com").Cash);
            Assert.Equal((phone.Server.StartCash + 100).ToString("n0"), Singleton<MainUI>.Instance.lb.Cash.text);
            Assert.True(Popups.pop_Check.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ShortOfCashTheWayToTheShopLeadsThere()
    {
        using (Phone phone = Signed("Poor"))
        {
            phone.Tap("btn_Rename");
            // The rename popup does not open; with too little cash the go-to-shop popup appears
            // instead, and its confirm switches to the shop tab.
            Assert.False(Popups.pop_Rename.gameObject.activeSelf);
            phone.Tap("pop_GoToShop/btn_Confirm");
            Assert.Equal(eMainTab.Shop, Singleton<MainUI>.Instance.currentTab);
            Assert.True(Singleton<ShopUI>.Instance.gameObject.activeSelf);
        }
    }

    /// <summary>The material's hint costs 15 keys; a new company has 10.</summary>
    static void AskForTheHint(Phone phone)
    {
        phone.Tap("btn_Product");
        phone.Tap("btn_This#1");
        phone.Tap("btn_This#1");
        phone.Tap("btn_Hint");
        // Confirming with fewer keys than the cost leads to pop_YesNo, which the callers confirm
        // to reach the ads.
        phone.Tap("pop_UseGoods/btn_Confirm");
    }

    [Fact]
    public void ShortOfKeysAWatchedAdPaysTheKeysAndCoolsDown()
    {
        using (Phone phone = Signed("Viewer"))
        {
            AskForTheHint(phone);
            phone.Tap("pop_YesNo/btn_Confirm");
            phone.Tap("btn_Watch#1");
            // Right after tapping watch the keys are unchanged; they are credited only once the
            // reward popup has shown.
            Assert.Equal(phone.Server.StartKey, phone.Server.Find("Viewer@example.com").Key);

            Phone.Until(() => Popups.pop_RewardPopup.gameObject.activeSelf, 60);
            Phone.Run(2);
            Assert.Equal(phone.Server.StartKey + 15, phone.Server.Find("Viewer@example.com").Key);
            ADContent ad = Popups.pop_AD.li_Contents[0];
            Assert.False(ad.btn_Watch.activeSelf);
            // The watched ad's button hides and its timer starts counting down from ten minutes,
            // so two seconds in it reads "09:5x".
            Assert.StartsWith("09:5", ad.lb_Timer.text);
        }
    }

    [Fact]
    public void PostIsListedAndTaken()
    {
        using (Phone phone = Signed("Mail", c => c.Post.Add(new Post { RH = (int)GoodsType.Cash, RI = 50, RJ = "Gift", RK = 7 })))
        {
            // The post that a type's 36th star sends (Marshaler_JSON.Read_Product_Update).
            Singleton<NetworkManager>.Instance.Req_Invn_Put(0, 100, "Stars", Singleton<OfficeUI>.Instance.Popup_Post.GetInven);
            phone.Tap("btn_Option");
            phone.Tap("btn_Post");
            Assert.Contains("go_Content(Clone): \"Gift 50\"", Phone.Screen);
            Assert.Contains("go_Content(Clone): \"Stars 100\"", Phone.Screen);
            // Taking the first entry removes it, so the same "#1" path reaches the other entry
            // after the reward popup is closed.
            phone.Tap("Popup_Post/gr_Grid/go_Content(Clone)#1");
            phone.Tap("pop_RewardPopup/btn_Confirm");
            phone.Tap("Popup_Post/gr_Grid/go_Content(Clone)#1");

            Company server = phone.Server.Find("Mail@example.com");
            Assert.Empty(server.Post);
            Assert.Equal(phone.Server.StartCash + 50, server.Cash);
            Assert.Equal(phone.Server.StartGold + 100, server.Gold);
            // Once both entries are taken the list is empty and both rewards are saved on the
            // server.
            Assert.DoesNotContain("go_Content(Clone): \"", Phone.Screen);
        }
    }

    [Fact]
    public void OptionsSwitchTheSoundAndACouponPays()
    {
        using (Phone phone = Signed("Options"))
        {
            // The coupon pays 500 gold and 5 cash; the two rewards show one after the other in the
            // same popup.
            phone.Server.AddCoupon("WELCOME", 500, 5);
            phone.Tap("btn_Option");
            phone.Tap("btn_BGM");
            phone.Tap("btn_Effect");
            Assert.False(Singleton<SoundManager>.Instance.m_isBGM);
            Assert.False(Singleton<SoundManager>.Instance.m_isEffect);

            Device.Type("ip_Coupon", "WELCOME");
            phone.Tap("btn_Coupon");
            Company server = phone.Server.Find("Options@example.com");
            Assert.Equal(phone.Server.StartGold + 500, server.Gold);
            Assert.Equal(phone.Server.StartCash + 5, server.Cash);
            Assert.Equal("500", Popups.pop_RewardPopup.lb_Value.text);
            phone.Tap("pop_RewardPopup/btn_Confirm");
            Assert.Equal("5", Popups.pop_RewardPopup.lb_Value.text);
        }
    }

    [Fact]
    public void TheScreenshotAndTheHelpGradeTableShow()
    {
        using (Phone phone = Signed("Shot"))
        {
            phone.Tap("btn_ScreenShot");
            Assert.True(Singleton<OfficeUI>.Instance.Popup_SSP.gameObject.activeSelf);
            phone.Tap("Popup_SSP/btn_Close");

            phone.Tap("btn_Product");
            phone.Tap("btn_This#1");
            phone.Tap("btn_Help");
            HelpPopup help = Singleton<OfficeUI>.Instance.Popup_Help;
            Assert.True(help.gameObject.activeSelf);
            // The fifth row of the help grade table shows a 25% sale value.
            Assert.Equal("25%", help.li_Contents[4].lb_Sale.text);
        }
    }

    [Fact]
    public void SalesReportAchievementsOfTheirOwnTypeAndTheLeaderboardThatTheListsShow()
    {
        using (Phone phone = Signed("Seller", c => c.Level = 12))
        {
            // Before any sale, the quest button opens the leaderboard.
            phone.Tap("officeUI/btn_Quest");
            Assert.StartsWith("Leaderboard", PlayGamesPlatform.ShownText);

            void Sell(eProductType product)
            {
                phone.Tap("btn_Product");
                // The type list is searched by data.id instead of assuming an order; the button
                // index is 1-based, hence +1.
                int type = Singleton<OfficeUI>.Instance.productMakeUI.GetComponentsInChildren<TypeContent>().ToList().FindIndex(t => t.data.id == product);
                phone.Tap("btn_This#" + (type + 1));
                phone.Tap("btn_This#1");
                Device.Type("btn_Input", "50");
                phone.Tap("Production_MaterialSelect/btn_Confirm");
                phone.Tap("btn_This#1");
                Phone.Until(() =>
                {
                    // Event popups can open while planning, so each poll confirms one if it is
                    // showing; otherwise it could block the wait for Plan_Result.
                    if (Singleton<PopupManager>.Instance.pop_EventNormal.gameObject.activeSelf) Device.Tap("pop_EventNormal/btn_Confirm");
                    return Phone.Company.productStep == ProductStep.Plan_Result;
                }, 120);
                Phone.Run(3);
                phone.Tap("Plan_Result/btn_Start");
                Phone.Run(3);
                phone.Tap("Plan_Result/btn_Start");
                Phone.Until(() => Phone.Company.productStep == ProductStep.Sell_Result, 300);
                Phone.Run(5);
                phone.Tap("Sell_Result/btn_Confirm");
            }
            Sell(eProductType.DailySupplies);
            phone.Tap("btn_Achieve");
            Assert.Contains("YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_5: ", PlayGamesPlatform.ShownText);
            phone.Tap("officeUI/btn_Quest");
            // The leaderboard score shown is the company's TotalSales after the sale.
            Assert.EndsWith(" " + Phone.Company.TotalSales, PlayGamesPlatform.ShownText);

            // The road shop has no achievements: its sale moves none of another type's.
            int steps = PlayGamesPlatform.RecordedSteps["YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_5"];
            phone.Tap("End_Product/btn_Confirm");
            Sell(eProductType.RoadSideService);
            // The step count recorded for the daily-supplies achievement is the same before and
            // after the roadside sale.
            Assert.Equal(steps, PlayGamesPlatform.RecordedSteps["YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_5"]);
        }
    }

    [Fact]
    public void AnUnpaidPurchaseGivesNothing()
    {
        using (Phone phone = Signed("Unpaid"))
        {
            phone.Tap("btn_Shop");
            phone.Tap("btn_Buy#6");
            phone.Tap("buyPopup/btn_Confirm");
            // With nothing marked paid at the store, confirming shows pop_Check and credits
            // nothing.
            Assert.True(Popups.pop_Check.gameObject.activeSelf);
            phone.Tap("pop_Check/btn_Confirm");

            // Paid at the store under a token that the server does not know: still nothing.
            GoogleIAB.MarkPaid("6", "forged");
            phone.Tap("btn_Buy#6");
            phone.Tap("buyPopup/btn_Confirm");
            Assert.True(Popups.pop_Check.gameObject.activeSelf);
            // Neither attempt changes the saved cash or the cash label.
            Assert.Equal(phone.Server.StartCash, phone.Server.Find("Unpaid@example.com").Cash);
            Assert.Equal(phone.Server.StartCash.ToString("n0"), Singleton<MainUI>.Instance.lb.Cash.text);
        }
    }

    [Fact]
    public void AnAdOnCoolDownCannotBeWatchedUntilItEnds()
    {
        using (Phone phone = Signed("Cool"))
        {
            AskForTheHint(phone);
            phone.Tap("pop_YesNo/btn_Confirm");
            phone.Tap("btn_Watch#1");
            Phone.Until(() => Popups.pop_RewardPopup.gameObject.activeSelf, 60);
            phone.Tap("pop_RewardPopup/btn_Confirm");

            // Device.Tap throws ArgumentException on the hidden watch button, which is how the
            // cooldown is shown to block watching.
            Assert.Throws<ArgumentException>(() => Device.Tap("pop_AD/li_Contents_0/btn_Watch"));
            // The second ad's button stays active, so the cooldown applies to each ad on its own.
            Assert.True(Popups.pop_AD.li_Contents[1].btn_Watch.activeSelf);
            Phone.Run(600);
            // After 600 seconds the first ad can be watched again and its timer is hidden.
            Assert.True(Popups.pop_AD.li_Contents[0].btn_Watch.activeSelf);
            Assert.False(Popups.pop_AD.li_Contents[0].go_Timer.activeSelf);
        }
    }

    [Fact]
    public void AWrongCouponGetsTheReplysWarningAndNothing()
    {
        using (Phone phone = Signed("Coupon"))
        {
            // OLD is added with the extra flag set; ONCE pays 0 gold and 5 cash and is redeemed
            // once just below.
            phone.Server.AddCoupon("OLD", 500, 5, true);
            phone.Server.AddCoupon("ONCE", 0, 5);
            phone.Tap("btn_Option");
            Device.Type("ip_Coupon", "ONCE");
            phone.Tap("btn_Coupon");
            phone.Tap("pop_RewardPopup/btn_Confirm");

            // Each pair is a code and the text index its warning is expected to show: the flagged
            // coupon, a second use of ONCE, and an unknown code.
            foreach (var wrong in new[] { Tuple.Create("OLD", 77), Tuple.Create("ONCE", 74), Tuple.Create("NONE", 394) })
            {
                Device.Type("ip_Coupon", wrong.Item1);
                phone.Tap("btn_Coupon");
                Assert.True(Popups.pop_Warning.gameObject.activeSelf);
                Assert.Equal(Text(wrong.Item2), Popups.pop_Warning.lb_Desc.text);
                phone.Tap("pop_Warning/btn_Confirm");
            }
            Company server = phone.Server.Find("Coupon@example.com");
            Assert.Equal(phone.Server.StartGold, server.Gold);
            // Gold is unchanged and cash holds only the 5 from the first ONCE, so none of the
            // refused codes paid anything.
            Assert.Equal(phone.Server.StartCash + 5, server.Cash);
        }
    }
}
