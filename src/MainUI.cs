/*
 * Runs the main screen for a singleton UI: the three tab panels, the top resource labels, the info
 * bar and the tab buttons. Init wires all five buttons to one click handler, prepares the panels
 * and labels, opens the office tab and then starts the popup, event, skill, quest and tutorial
 * managers in that order. Switching tabs pairs a Show*UI method, which shows one panel, hides the
 * other two, records currentTab and sets MainManager.InGamePause, with an On* method that moves
 * the tab highlight. Gold gains animate through a pending amount that GoldPlusEffect fills and a
 * single coroutine drains into EventGold, while BlockAllButton gates tab clicks through
 * isBlockButton and the button colliders.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MainUI : Singleton<MainUI> {

    private bool cheaterDetected = false;

    /// <summary>
    /// Fixed captions; Init fills each one from localized text by table index, so TableDataManager
    /// must already be loaded.
    /// </summary>
    [Serializable]
    public class StaticLabel
    {
        public UILabel Company;
        public UILabel Friend;
        public UILabel Shop;
        public UILabel CompanyNameChange;

        public void Init()
        {
            Company.text = Singleton<TableDataManager>.Instance.GetLocalizeText(0);
            Friend.text = Singleton<TableDataManager>.Instance.GetLocalizeText(1);
            Shop.text = Singleton<TableDataManager>.Instance.GetLocalizeText(2);
            CompanyNameChange.text = Singleton<TableDataManager>.Instance.GetLocalizeText(456);
        }
    }

    /// <summary>
    /// Labels rewritten from CompanyManager data by Refresh_EXP, Refresh_GNB, Refresh_Name and the
    /// money and cash effects.
    /// </summary>
    [Serializable]
    public class DynamicLabel
    {
        public UILabel PlayerName;
        public UILabel RankName;
        public UILabel SawonCount;
        public UILabel Money;
        public UILabel Cash;
        public UILabel Union;
    }


    public StaticLabel staticLabel = new StaticLabel();
    public DynamicLabel lb = new DynamicLabel();


    // Inspector
    public UISprite sp_CompanyImg;
    public GameObject btn_Company;      // 기업
    public GameObject btn_Friend;       // M&A
    public GameObject btn_Shop;         // 상점
    public GameObject btn_TouchGold;
    public GameObject btn_Rename;

    public GameObject go_MnALock;
    public GameObject go_MnAIcon;

    /// <summary>
    /// Tab highlights; OnOffice, OnMnA and OnShop each leave exactly one of these three active.
    /// </summary>
    public GameObject go_OfficeOn;
    public GameObject go_MnAOn;
    public GameObject go_ShopOn;

    /// <summary>
    /// Overlays over the tab buttons, shown and cleared only by BlockAllButton and
    /// BlockAllButton_MnAEnd.
    /// </summary>
    public GameObject go_OfficeOff;
    public GameObject go_MnAOff;
    public GameObject go_ShopOff;

    public OfficeUI officeUI;
    public ShopUI shopUI;
    public MnAUI mnaUI;

    public QuestUI GPB_Normal;
    public DevelopBar GPB_Develop;
    public SellingBar GPB_Selling;
    public SpeedButton GPB_Speed;

    public GameObject go_MoneyIcon;

    /// <summary>
    /// Set only by the Show*UI methods; Onclick uses it to ignore a tap on the tab that is already
    /// open.
    /// </summary>
    public eMainTab currentTab;

    public GameObject go_Noti;

    // Vars
    bool isBlockButton = false;

    /// <summary>
    /// Base font size of the money label, read in Init; both effects grow from it, so the cash
    /// label is also reset to the money label's size.
    /// </summary>
    int pre_size;
    bool isMoneyEffect;
    /// <summary>
    /// Gold still to be added by the running effect; AddValue is how much one coroutine tick moves
    /// into EventGold.
    /// </summary>
    int NextMoney;
    int AddValue;


    public void Init()      // 메인에서 초기화
    {

        // UI 버튼 이벤트
        UIEventListener.Get(btn_Company).onClick = Onclick;
        UIEventListener.Get(btn_Friend).onClick = Onclick;
        UIEventListener.Get(btn_Shop).onClick = Onclick;
        UIEventListener.Get(btn_TouchGold).onClick = Onclick;
        UIEventListener.Get(btn_Rename).onClick = Onclick;

        Singleton<SoundManager>.Instance.ChangeBGM(SoundType.BGM_001);
        staticLabel.Init();

        // All three panels are switched on before their Init calls run; ShowOfficeUI further down
        // then hides the M&A and shop panels.
        officeUI.gameObject.SetActive(true);
        mnaUI.gameObject.SetActive(true);
        shopUI.gameObject.SetActive(true);
        go_Noti.SetActive(false);

        officeUI.Init();
        shopUI.Init();
        mnaUI.Init();

        SetInfomationUI(0);

        // Read here, before any gold effect can enlarge the font, so the stored size is the normal
        // one.
        pre_size = lb.Money.fontSize;

        lb.PlayerName.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name;
        Refresh_EXP();

        Refresh_GNB();
        
        ShowOfficeUI();
        OnOffice();

        Singleton<PopupManager>.Instance.Init();

        Singleton<GameEventManager>.Instance.StartEventManager();

        Singleton<SkillButtonManager>.Instance.Init();

        Singleton<QuestManager>.Instance.SetQuest();
        
        Singleton<TutorialManager>.Instance.Init();
        Singleton<TutorialManager>.Instance.StartTutorial();
    }

    /// <summary>
    /// Unlocks features by ProductLevel: the auto lock shows only below 0, the M&amp;A tab stays
    /// locked below 12 (the same limit Onclick checks), and the union sales button shows only from
    /// level 24 and never when the language is English.
    /// </summary>
    public void Refresh_EXP()
    {
        // 잠금 및 해제
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < 0)
        {
            Singleton<OfficeUI>.Instance.go_AutoLock.SetActive(true);
        }
        else
        {
            Singleton<OfficeUI>.Instance.go_AutoLock.SetActive(false);
        }

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < 12)
        {
            go_MnALock.SetActive(true);
            go_MnAIcon.SetActive(false);
        }
        else
        {
            go_MnALock.SetActive(false);
            go_MnAIcon.SetActive(true);
        }

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < 24 || Singleton<TableDataManager>.Instance.currentLanguage == TableDataManager.Language.ENG)
        {
            Singleton<OfficeUI>.Instance.Button_Event.btn_UnionSales.SetActive(false);
        }
        else
        {
            Singleton<OfficeUI>.Instance.Button_Event.btn_UnionSales.SetActive(true);
        }

        // CompanyGrade is used as an index into m_CompanyGrade, and that entry's nameLI is the
        // localized text key for the rank.
        lb.RankName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_CompanyGrade[Singleton<CompanyManager>.Instance.m_MyCompanyInfo.CompanyGrade].nameLI);
        sp_CompanyImg.spriteName = Singleton<CompanyManager>.Instance.GetMnA_Icon();
    }

    /// <summary>
    /// Uses "n0" grouping, so money shows Money plus EventGold: with Money 1200 and EventGold 300
    /// the label reads 1,500 under an English culture.
    /// </summary>
    public void Refresh_GNB()
    {
        lb.SawonCount.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Key.ToString("n0");
        lb.Money.text = (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Money + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.EventGold).ToString("n0");
        lb.Cash.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Cash.ToString("n0");
        lb.Union.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.UnionPoint.ToString("n0");
    }

    public void Refresh_Name()
    {
        lb.PlayerName.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name;
    }

    /// <summary>
    /// Every branch plays a click sound; the tutorial is told about the button only at the end, so
    /// any early return (blocked, same tab, warning, too little cash) skips that report.
    /// </summary>
    private void Onclick(GameObject go)
    {
        // Acts only when the cheat flag is set, and runs before the block check, so it still works
        // while buttons are blocked.
        if (btn_TouchGold == go)
        {
            if (Singleton<Cheat>.Instance.isUseCheat)
            {
                TouchPannel();
            }
        }

        // 버튼 막히면 패스
        if (isBlockButton)
            return;

        if (btn_Company == go)
        {
            if (currentTab == eMainTab.Office)
                return;

            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_003);

            GoToOffice();
        }
        else if (btn_Friend == go)
        {
            if (currentTab == eMainTab.MnA)
                return;

            // M&A opens only when no product step is in progress; otherwise warning text 281 is
            // shown.
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep != ProductStep.NotProduct)
            {
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
                Singleton<PopupManager>.Instance.pop_Warning.Show(280, 281);
                return;
            }

            // Below product level 12 the tab stays closed with warning text 282.
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < 12)
            {
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
                Singleton<PopupManager>.Instance.pop_Warning.Show(280, 282);
                return;
            }
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_003);

            OnMnA();        // Main UI ONOFF

            ShowMnAUI();
        }
        else if (btn_Shop == go)
        {
            if (currentTab == eMainTab.Shop)
                return;

            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_003);

            ShowShopUI();
            OnShop();       // Main UI ONOFF
        }
        else if (btn_Rename == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            // CheckGoods only tests for 200 cash before the rename popup; nothing is charged here.
            if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Cash, 200L))
                return;
            Singleton<PopupManager>.Instance.pop_Rename.Show();
        }

        Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
    }

    public void GoToOffice()
    {
        ShowOfficeUI();
        OnOffice();     // Main UI ONOFF
    }

    /// <summary>
    /// In the plan or selling step it skips that step; in any other step it picks the product item
    /// for the current level, levels up and sends a product update with fixed values.
    /// </summary>
    public void TouchPannel()
    {
        switch (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep)
        {
            case ProductStep.Plan_Planing:
                GPB_Develop.SkipPlan();
                break;

            case ProductStep.Sell_Selling:
                GPB_Selling.SkipSell();
                break;

            default:
                // The item is read before ProductLevelUp runs, so it is indexed by the level the
                // player had before the level-up.
                Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem = Singleton<TableDataManager>.Instance.m_ProductItem[Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel];
                Singleton<CompanyManager>.Instance.ProductLevelUp();
                Singleton<NetworkManager>.Instance.Req_Product_Update(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.id, 6, 100000, 100);
                break;
        }
    }

    private void OnOffice()
    {
        go_OfficeOn.SetActive(true);
        go_MnAOn.SetActive(false);
        go_ShopOn.SetActive(false);
    }

    private void OnMnA()
    {
        go_OfficeOn.SetActive(false);
        go_MnAOn.SetActive(true);
        go_ShopOn.SetActive(false);
    }

    public void OnShop()
    {
        go_OfficeOn.SetActive(false);
        go_MnAOn.SetActive(false);
        go_ShopOn.SetActive(true);
    }


    // 각 UI를 호출시 나머지탭 닫기위한 Method.
    public void ShowOfficeUI()
    {
        officeUI.Show();
        mnaUI.Hide();
        shopUI.Hide();

        currentTab = eMainTab.Office;

        MainManager.InGamePause = false;
    }

    public void ShowShopUI()
    {
        officeUI.Hide();
        mnaUI.Hide();
        shopUI.Show();

        currentTab = eMainTab.Shop;

        MainManager.InGamePause = true;
    }

    // 상점->젬충전 이동 트리거.
    public void ShowShopUI_GoShopPopup()
    {
        officeUI.Hide_GoShop();
        mnaUI.Hide();
        shopUI.Show();

        currentTab = eMainTab.Shop;

        MainManager.InGamePause = true;
    }

    public void ShowMnAUI()
    {
        officeUI.Hide();
        mnaUI.Show();
        shopUI.Hide();

        currentTab = eMainTab.MnA;

        MainManager.InGamePause = true;
    }

    /// <summary>
    /// Adds value to the pending amount and sets the step to one hundredth of it, at least 1:
    /// adding 250 gives a step of 2, adding 50 gives 0, raised to 1. A new coroutine starts only
    /// when none is running; later calls just feed the running one.
    /// </summary>
    public void GoldPlusEffect(int value)
    {
        NextMoney += value;
        AddValue = NextMoney / 100;
        if (AddValue <= 0)
            AddValue = 1;

        if (!isMoneyEffect)
        {
            isMoneyEffect = true;
            StartCoroutine(Coroutin_GoldPlusEffect());
        }
    }

    /// <summary>
    /// Enlarges and yellows the money label, then every 0.01 seconds moves AddValue into EventGold
    /// and redraws Money plus EventGold until the pending amount is used up.
    /// </summary>
    public IEnumerator Coroutin_GoldPlusEffect()
    {
        lb.Money.fontSize = pre_size + 5;
        lb.Money.color = Color.yellow;

        while (true)
        {
            Singleton<CompanyManager>.Instance.m_MyCompanyInfo.EventGold += AddValue;
            lb.Money.text = (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Money + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.EventGold).ToString("n0");
            NextMoney -= AddValue;

            if (NextMoney <= 0)
            {
                // NextMoney is zero or negative here, so adding it back cancels any overshoot:
                // with 3 pending and a step of 2, the ticks add 2 and 2, NextMoney becomes -1, and
                // this line takes 1 back, leaving exactly 3 added.
                Singleton<CompanyManager>.Instance.m_MyCompanyInfo.EventGold += NextMoney;
                NextMoney = 0;
                // GetEventGold(false) is called only when there is no product or the player is
                // selecting an item; in other steps the gold stays in EventGold.
                if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.NotProduct ||
                    Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.Plan_ItemSelect)
                {
                    Singleton<CompanyManager>.Instance.GetEventGold(false);
                }
                break;
            }

            yield return new WaitForSeconds(0.01f);
        }

        lb.Money.fontSize = pre_size;
        lb.Money.color = Color.white;
        // Cleared last so the next GoldPlusEffect call starts a fresh coroutine.
        isMoneyEffect = false;
        yield return null;
    }

    /// <summary>
    /// Each call starts its own 0.6 second flash; with overlapping calls the first one to finish
    /// already resets the label.
    /// </summary>
    public void CashPlusEffect()
    {
        StartCoroutine(co_CashPlus());
    }

    private IEnumerator co_CashPlus()
    {
        lb.Cash.fontSize = pre_size + 5;
        lb.Cash.color = Color.yellow;
        yield return new WaitForSeconds(0.6f);
        lb.Cash.fontSize = pre_size;
        lb.Cash.color = Color.white;
        yield break;
    }

    #region block / mna end function

    /// <summary>
    /// Sets the block flag and disables the three tab colliders when isOn is true. During M&amp;A
    /// the office and shop overlays are shown whatever isOn is; otherwise the M&amp;A and shop
    /// overlays follow isOn, and the office overlay is left as it was.
    /// </summary>
    public void BlockAllButton(bool isOn)
    {
        isBlockButton = isOn;

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.isMnA)
        {
            go_OfficeOff.SetActive(true);
            go_ShopOff.SetActive(true);
        }
        else
        {
            go_MnAOff.SetActive(isOn);
            go_ShopOff.SetActive(isOn);
        }

        btn_Company.GetComponent<BoxCollider2D>().enabled = !isOn;
        btn_Friend.GetComponent<BoxCollider2D>().enabled = !isOn;
        btn_Shop.GetComponent<BoxCollider2D>().enabled = !isOn;
    }

    /// <summary>
    /// Clears the block, every overlay and every collider, and moves the highlight to the office
    /// tab; it does not call ShowOfficeUI, so the open panel and currentTab stay unchanged.
    /// </summary>
    public void BlockAllButton_MnAEnd()
    {
        isBlockButton = false;

        go_OfficeOff.SetActive(false);
        go_MnAOff.SetActive(false);
        go_ShopOff.SetActive(false);

        btn_Company.GetComponent<BoxCollider2D>().enabled = true;
        btn_Friend.GetComponent<BoxCollider2D>().enabled = true;
        btn_Shop.GetComponent<BoxCollider2D>().enabled = true;

        OnOffice();
    }

    #endregion

    #region UI 정보 이벤트
    
    /// <summary>
    /// 0 shows the quest bar alone, 1 the plan timer and 2 the sell timer, each with the speed
    /// button; any other value changes nothing.
    /// </summary>
    public void SetInfomationUI(int nType)
    {
        if (nType == 0)
        {
            GPB_Normal.Show();
            GPB_Develop.Hide();
            GPB_Selling.Hide();
            GPB_Speed.Hide();
        }
        else if (nType == 1)
        {
            GPB_Normal.Hide();
            GPB_Develop.ShowPlanTimer();
            GPB_Selling.Hide();
            GPB_Speed.Show();
        }
        else if (nType == 2)
        {
            GPB_Normal.Hide();
            GPB_Develop.Hide();
            GPB_Selling.ShowSellTimer();
            GPB_Speed.Show();
        }
    }

    #endregion
}
