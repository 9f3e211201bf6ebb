/*
 * Signs a fresh company in through the full launch flow, then checks the main scene against the
 * server's record: the top-bar labels, the single seated staff member, tab switching, renaming and
 * the back key's handling of popups. Each test owns its Phone, and disposing it resets the engine
 * and disposes the server.
 */
using UnityEngine;
using Xunit;

/// <summary>The main scene, its tabs, the top bar, rename and the back key.</summary>
public class MainSceneTests
{
    /// <summary>
    /// StartTutorial and StartCash are set before Launch so they are in place for the account's
    /// first sign-in, and Enter with a name takes the new-player naming path.
    /// </summary>
    static Phone Signed(string company)
    {
        var phone = new Phone();
        phone.Server.StartTutorial = 0;
        phone.Server.StartCash = 1000;
        phone.Launch(company + "@example.com");
        phone.Enter(company);
        return phone;
    }

    [Fact]
    public void MainSceneSeatsStaffAndShowsTheCompany()
    {
        using (Phone phone = Signed("Acme"))
        {
            Company server = phone.Server.Find("Acme@example.com");
            MainUI main = Singleton<MainUI>.Instance;
            // The labels use the n0 format, so a value of 1000 must read with the current
            // culture's grouping, such as 1,000.
            Assert.Equal(server.Gold.ToString("n0"), main.lb.Money.text);
            Assert.Equal(server.Cash.ToString("n0"), main.lb.Cash.text);
            Assert.Equal(server.Key.ToString("n0"), main.lb.SawonCount.text);
            Assert.Equal("Acme", main.lb.PlayerName.text);
            // Assert.Single both checks that there is exactly one staff member and returns it, so
            // the desk check runs on that one.
            Sawon sawon = Assert.Single(Phone.Company.List_Sawon);
            Assert.NotNull(sawon.m_Desk);
            Assert.False(Singleton<PopupManager>.Instance.pop_LoadingPopup2.isShow());
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TabsSwitchAndMnAIsRefusedBelowLevel12()
    {
        using (Phone phone = Signed("Tabs"))
        {
            MainUI main = Singleton<MainUI>.Instance;
            Transform iconBar = main.officeUI.sp_IconOpen.transform;
            phone.Tap("sp_IconOpen");
            phone.Tap("btn_Shop");
            Assert.Equal(eMainTab.Shop, main.currentTab);
            Assert.True(main.shopUI.gameObject.activeSelf);
            Assert.False(main.officeUI.gameObject.activeSelf);
            float x = iconBar.localPosition.x;
            phone.Tap("btn_Company");
            Assert.Equal(eMainTab.Office, main.currentTab);
            Assert.True(main.officeUI.gameObject.activeSelf);
            // The icon bar's slide, cut off by the shop, goes on.
            Assert.True(iconBar.localPosition.x > x);

            // The friend tab is refused for this fresh company: the tab stays on Office and a
            // warning popup opens.
            phone.Tap("btn_Friend");
            Assert.Equal(eMainTab.Office, main.currentTab);
            Assert.True(Singleton<PopupManager>.Instance.pop_Warning.gameObject.activeSelf);
        }
    }

    [Fact]
    public void RenameCostsCashOnTheServerAndATakenNameIsRefused()
    {
        using (Phone phone = Signed("Old"))
        {
            // A second account takes the name first, and relaunching as the first player and
            // entering without a name logs the existing account back in.
            phone.Launch("Other@example.com");
            phone.Enter("Other");
            phone.Launch("Old@example.com");
            phone.Enter();
            phone.Tap("btn_Rename");
            Device.Type("pop_Rename/ip_Name", "Other");
            phone.Tap("pop_Rename/btn_Confirm");
            // The taken name opens a check popup and leaves the server's name untouched, and
            // confirming that popup returns to the rename input for a second try.
            Assert.True(Singleton<PopupManager>.Instance.pop_Check.gameObject.activeSelf);
            Assert.Equal("Old", phone.Server.Find("Old@example.com").Name);
            phone.Tap("pop_Check/btn_Confirm");

            Device.Type("pop_Rename/ip_Name", "New");
            phone.Tap("pop_Rename/btn_Confirm");
            Company server = phone.Server.Find("Old@example.com");
            Assert.Equal("New", server.Name);
            // With 1,000 start cash, the successful rename leaves 800 on the server, and the top
            // bar shows the new name.
            Assert.Equal(phone.Server.StartCash - 200, server.Cash);
            Assert.Equal("New", Singleton<MainUI>.Instance.lb.PlayerName.text);
            Assert.False(Singleton<PopupManager>.Instance.pop_Rename.gameObject.activeSelf);
        }
    }

    [Fact]
    public void BackClosesTheNewestPopupThenAsksToEndTheGame()
    {
        using (Phone phone = Signed("Back"))
        {
            phone.Tap("btn_Rename");
            Assert.True(Singleton<PopupManager>.Instance.pop_Rename.gameObject.activeSelf);
            // Back closes the newest popup first, and only when none is left does the next Back
            // open the end-game prompt, whose confirm sets Application.HasQuit.
            phone.Back();
            Assert.False(Singleton<PopupManager>.Instance.pop_Rename.gameObject.activeSelf);
            Assert.False(Application.HasQuit);

            phone.Back();
            Assert.True(Singleton<PopupManager>.Instance.pop_EndGame.gameObject.activeSelf);
            phone.Tap("pop_EndGame/btn_Confirm");
            Assert.True(Application.HasQuit);
        }
    }
}
