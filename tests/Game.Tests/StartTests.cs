/*
 * Exercises the start flow: launching loads the tables and server state and shows the title screen
 * with the version and start button. The tests also cover creating a company on first entry,
 * re-entering an existing account, refusing an empty or taken company name, and how one malformed
 * table row affects loading. Each test uses a fresh Phone with its own server. The table test
 * points Resources.Root at a temporary copy of the table files and restores it in finally.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Launch, sign-up and log-in, the main screen.</summary>
public class StartTests
{
    [Fact]
    public void LaunchLoadsTablesAndServerStateThenShowsStart()
    {
        // The culture is saved and restored in finally because the change applies to the whole
        // thread; without the restore, later tests would parse numbers under de-DE.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // A phone whose culture writes decimals with a comma.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            using (var phone = new Phone())
            {
                phone.Server.AppVersion = "2.3.4";
                phone.Launch("launch@example.com");
                TableLoadManager title = TableLoadManager.instans;
                // The server's app version appears on the title screen with a V prefix.
                Assert.Equal("V2.3.4", title.lb_Version.text);
                Assert.True(title.go_StartGame.activeSelf);
                Assert.False(title.go_Login.activeSelf);
                Assert.NotEmpty(Singleton<TableDataManager>.Instance.m_ProductItem);
                Assert.NotEmpty(Singleton<TableDataManager>.Instance.m_QuestData);
                // Under de-DE, a culture-dependent float parse would misread 0.99 and 1.5, so
                // finding these exact values shows the tables are parsed independently of the
                // phone's culture.
                Assert.Contains(Singleton<TableDataManager>.Instance.m_GoodsData, g => g.price == 0.99f);
                Assert.Contains(Singleton<TableDataManager>.Instance.m_SkillData, s => s.value == 1.5f);
                // Loaders report failures as lines starting with Error: Load_, so none may appear
                // on a clean launch.
                Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Error: Load_"));
                Assert.Empty(Engine.Errors);
            }
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void NewPlayerNamesCompanyAndKnownPlayerGoesStraightIn()
    {
        using (var phone = new Phone())
        {
            phone.Launch("new@example.com");
            phone.Enter("Acme");
            Assert.Equal("Acme", phone.Server.Find("new@example.com").Name);
            Assert.Equal("Acme", Singleton<MainUI>.Instance.lb.PlayerName.text);

            // Launching again with the same address and entering without a name goes straight in,
            // reusing the stored company; no second company is created.
            phone.Launch("new@example.com");
            phone.Enter();
            Assert.Equal("Acme", Phone.Company.Company_Name);
            Assert.Single(phone.Server.Companies);
        }
    }

    [Fact]
    public void CompanyNameIsRefusedWhenEmptyOrTaken()
    {
        using (var phone = new Phone())
        {
            phone.Launch("first@example.com");
            phone.Enter("Acme");
            phone.Launch("second@example.com");
            // These taps reach the name entry and confirm while the field is still empty, which
            // must raise a warning.
            phone.Tap("btn_BG");
            phone.Tap("btn_Next");
            phone.Tap("SCN/btn_Confirm");
            Assert.True(Singleton<PopupManager>.Instance.pop_Warning.gameObject.activeSelf);
            phone.Tap("pop_Warning/btn_Confirm");

            // A name already held by another account opens the check popup, leaves the scene on
            // TableLoad and creates no server record for the second address.
            Device.Type("ip_Name", "Acme");
            phone.Tap("SCN/btn_Confirm");
            Assert.True(Singleton<PopupManager>.Instance.pop_Check.gameObject.activeSelf);
            Assert.Equal("TableLoad", Engine.ActiveScene);
            Assert.Null(phone.Server.Find("second@example.com"));
        }
    }

    [Fact]
    public void BrokenTableRowStopsOnlyTheLoadersWithoutACatch()
    {
        string root = Resources.Root;
        // The tables are copied to a unique temp folder so they can be damaged without touching
        // the originals.
        string copy = Path.Combine(Path.GetTempPath(), "tables-" + System.Guid.NewGuid());
        try
        {
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(copy, Path.GetRelativePath(root, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Resources.Root = copy;
            string types = Path.Combine(copy, "Table", "1_Plan01_ProductType.txt");
            // Putting a malformed leading field on the product-type table makes its loader log an
            // error, yet launch still reaches the start button.
            File.WriteAllText(types, "x|" + File.ReadAllText(types));
            using (var phone = new Phone())
            {
                phone.Launch("types@example.com");
                Assert.Contains(Debug.Lines, l => l == "Error: Load_ProductTypeTable");
                Assert.True(TableLoadManager.instans.go_StartGame.activeSelf);
            }

            string items = Path.Combine(copy, "Table", "2_Plan02_ProductName.txt");
            // The same damage to the product-name table escapes as a FormatException. Launch then
            // throws TimeoutException and the start button stays hidden.
            File.WriteAllText(items, "x|" + File.ReadAllText(items));
            using (var phone = new Phone())
            {
                Assert.Throws<System.TimeoutException>(() => phone.Launch("items@example.com"));
                Assert.Contains(Engine.Errors, e => e is System.FormatException);
                Assert.False(TableLoadManager.instans.go_StartGame.activeSelf);
            }
        }
        finally
        {
            Resources.Root = root;
            Directory.Delete(copy, true);
        }
    }
}
