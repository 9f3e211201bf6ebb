/*
 * Runs the office screen's five-tab bar, its sub-panels and popups, and a sliding icon strip. Init
 * wires every button to one of two click handlers, initializes each panel and popup, hides the
 * badges and then draws the bar with no tab selected. Opening a tab always takes the same path:
 * AllOffObject hides every panel, Refresh highlights the chosen tab, and then that panel is shown.
 * Each tab's highlight object doubles as its "already open" flag, and bBlockAll, set through
 * BlockAllButton, shuts off every tab click. The icon strip slides in a coroutine guarded by
 * isMove, so only one slide runs at a time.
 */
using UnityEngine;
using System.Collections;

public class OfficeUI : Singleton<OfficeUI>
{
	[System.Serializable]
	public class StaticLabel
	{
		public UILabel Product;
		public UILabel Sawon;
		public UILabel Sales;
		public UILabel Disposition;
		public UILabel Auto;

		/// <summary>
		/// Fills the five tab captions from localized text ids 3, 4, 5, 6 and 222, so the labels
		/// follow the table's current language.
		/// </summary>
		public void Init()
		{
			Product.text =Singleton<TableDataManager>.Instance.GetLocalizeText(3);
			Sawon.text =Singleton<TableDataManager>.Instance.GetLocalizeText(4);
			Sales.text =Singleton<TableDataManager>.Instance.GetLocalizeText(5);
			Disposition.text =Singleton<TableDataManager>.Instance.GetLocalizeText(6);
			Auto.text =Singleton<TableDataManager>.Instance.GetLocalizeText(222);
		}
	}

	public StaticLabel staticLabel = new StaticLabel();

	public GameObject btn_Product;
	public GameObject btn_Sawon;
	public GameObject btn_Sales;
	public GameObject btn_Disposition;
	public GameObject btn_Auto;

	/// <summary>
	/// Onclick reads activeSelf on these to tell whether a tab is already open, so Refresh must
	/// keep them in step with the shown panel.
	/// </summary>
	public GameObject btn_Product_Highlight;
	public GameObject btn_Sawon_Highlight;
	public GameObject btn_Sales_Highlight;
	public GameObject btn_Disposition_Highlight;
	public GameObject btn_Auto_Highlight;

	/// <summary>
	/// Refresh tints these to 0.2 grey when dimmed and to white when their tab is active or nothing
	/// is selected.
	/// </summary>
	public UISprite sp_Product;
	public UISprite sp_Sawon;
	public UISprite sp_Sales;
	public UISprite sp_Disposition;
	public UISprite sp_Auto;
    public GameObject go_AutoLock;

    public ProductMakeUI productMakeUI;
	public SawonUI sawonUI;
	public RankingUI rankingUI;
	public DispositionUI dispositionUI;
    public AutoUI autoUI;

    public SawonInfoPopup Popup_SawonInfo;
	public LevelUpPopup Popup_LvUp;
	public OfficeUpPopup Popup_OfficeUp;
    public RankUpShowPopup Popup_RankUp;
    public MnAGradeUpPopup Popup_MnAUp;
	public HelpPopup Popup_Help;
	public RankingRewardPopup Popup_RankingReward;
	public PostPopup Popup_Post;
	public OptionPopup Popup_Option;
	public ScreenShotPopup Popup_SSP;
	public EventCharacterAppear ECA;
	public UpgradeResultPopup Popup_UpgradeResult;
    public UnionSalesUI Popup_UnionSales;
    public EventButton Button_Event;

    public UILabel lb_Year;
	public UILabel lb_Month;
	public UILabel lb_Day;

    public MnACalculate MnACalc;
    public GameObject MnAPrograss;
    public UILabel lb_MnAPrograss;

    public GameObject go_NewRec;
    public GameObject Noti_Product;
    public GameObject Noti_Dispose;
    public GameObject Noti_Sawon;
    public GameObject Noti_Sales;
    public GameObject Noti_Auto;

    public GameObject btn_Achieve;
	public GameObject btn_Quest;
    public GameObject btn_ScreenShot;
	public GameObject btn_Option;
	public UISprite sp_IconOpen;
	/// <summary>
	/// isOpenIcon starts true, so the first toggle slides the strip toward x 333. isMove stays true
	/// from the toggle until the coroutine reaches an end point.
	/// </summary>
	private bool isOpenIcon = true;
	private bool isMove = false;

	private OfficeTabType currentTab = OfficeTabType.None;
	/// <summary>
	/// When true, tab clicks return early and Refresh with None leaves every tab dimmed.
	/// </summary>
	private bool bBlockAll = false;

	public UILabel lb_Enterprise;	//기업가치

    public int m_sellcnt;
   

    /// <summary>
    /// Needs all inspector references set, since every one is dereferenced without a null check.
    /// </summary>
    public void Init()
    {
        UIEventListener.Get(btn_Product).onClick = Onclick;
        UIEventListener.Get(btn_Sawon).onClick   = Onclick;
		UIEventListener.Get(btn_Sales).onClick    = Onclick;
		UIEventListener.Get(btn_Disposition).onClick  = Onclick;
        UIEventListener.Get(btn_Auto).onClick = Onclick;

		UIEventListener.Get(btn_Achieve).onClick   = Onclick_Google;
		UIEventListener.Get(btn_Quest).onClick     = Onclick_Google;
        UIEventListener.Get(btn_ScreenShot).onClick = Onclick_Google;
		UIEventListener.Get(btn_Option).onClick    = Onclick_Google;
		UIEventListener.Get(sp_IconOpen.gameObject).onClick    = Onclick_Google;

		staticLabel.Init ();

        productMakeUI.Init();
        sawonUI.Init();
        rankingUI.Init();
		dispositionUI.Init ();
        autoUI.Init();

		Popup_SawonInfo.Init ();
		Popup_LvUp.Init ();
		Popup_OfficeUp.Init();
        Popup_RankUp.Init();
        Popup_MnAUp.Init();
        Popup_Help.Init ();
		Popup_RankingReward.Init ();
		Popup_Post.Init ();
		Popup_Option.Init ();
		Popup_SSP.Init();
        Popup_UnionSales.Init();

        // The event button, MnA calculator, progress bar and all five badges start hidden; the
        // code shown here only turns go_NewRec off again.
        Button_Event.Init();
        Button_Event.Hide();
        MnACalc.Hide();
        MnAPrograss.SetActive(false);
        Noti_Product.SetActive(false);
        Noti_Dispose.SetActive(false);
        Noti_Sawon.SetActive(false);
        Noti_Sales.SetActive(false);
        Noti_Auto.SetActive(false);

        lb_MnAPrograss.text = Singleton<TableDataManager>.Instance.GetLocalizeText(497);

        // With bBlockAll still false, Refresh(None) leaves every tab sprite white and no highlight
        // on.
        currentTab = OfficeTabType.None;
        Refresh(OfficeTabType.None);
    }

    public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		productMakeUI.Hide();
		sawonUI.Hide ();
		rankingUI.Hide ();
		dispositionUI.Hide ();
        autoUI.Hide();

        gameObject.SetActive (false);
	}

	/// <summary>
	/// Unlike Hide, this leaves productMakeUI's own visibility untouched and only hides the other
	/// four panels before deactivating the screen.
	/// </summary>
	public void Hide_GoShop()
	{
		sawonUI.Hide ();
		rankingUI.Hide ();
		dispositionUI.Hide ();
        autoUI.Hide();

        gameObject.SetActive (false);
	}

	/// <summary>
	/// Both branches first dim all five sprites and switch off all highlights. Only when not
	/// blocked, or when a specific tab is passed, does the switch then light one up. For example,
	/// blocked with None leaves everything grey, while blocked with Sales still highlights Sales.
	/// </summary>
	public void Refresh(OfficeTabType Type = OfficeTabType.None)
	{
		if (bBlockAll == true && Type == OfficeTabType.None)
		{
			sp_Product.color = new Color(0.2f,0.2f,0.2f);
			sp_Sawon.color = new Color(0.2f,0.2f,0.2f);
			sp_Disposition.color = new Color(0.2f,0.2f,0.2f);
			sp_Sales.color = new Color(0.2f,0.2f,0.2f);
			sp_Auto.color = new Color(0.2f,0.2f,0.2f);

			btn_Product_Highlight.SetActive(false);
			btn_Sawon_Highlight.SetActive(false);
			btn_Sales_Highlight.SetActive(false);
			btn_Disposition_Highlight.SetActive(false);
			btn_Auto_Highlight.SetActive(false);

		}
		else
		{
			sp_Product.color = new Color(0.2f,0.2f,0.2f);
			sp_Sawon.color = new Color(0.2f,0.2f,0.2f);
			sp_Disposition.color = new Color(0.2f,0.2f,0.2f);
			sp_Sales.color = new Color(0.2f,0.2f,0.2f);
			sp_Auto.color = new Color(0.2f,0.2f,0.2f);

			btn_Product_Highlight.SetActive(false);
			btn_Sawon_Highlight.SetActive(false);
			btn_Sales_Highlight.SetActive(false);
			btn_Disposition_Highlight.SetActive(false);
			btn_Auto_Highlight.SetActive(false);

			switch(Type)
			{
				case OfficeTabType.Product:
                    btn_Product_Highlight.SetActive(true);
					sp_Product.color = new Color(1f,1f,1f);
					break;

				case OfficeTabType.Sawon:
                    btn_Sawon_Highlight.SetActive(true);
					sp_Sawon.color = new Color(1f,1f,1f);
					break;

				case OfficeTabType.Sales:
					btn_Sales_Highlight.SetActive(true);
					sp_Sales.color = new Color(1f,1f,1f);
					break;

				case OfficeTabType.Disposition:
                    btn_Disposition_Highlight.SetActive(true);
					sp_Disposition.color = new Color(1f,1f,1f);
					break;

                case OfficeTabType.Auto:
                    btn_Auto_Highlight.SetActive(true);
                    sp_Auto.color = new Color(1f, 1f, 1f);
                    break;

                // Not a selection, so all five sprites go white and no highlight is shown, which
                // is the idle look after unblocking.
                case OfficeTabType.None:
					sp_Product.color = new Color(1f,1f,1f);
					sp_Sawon.color = new Color(1f,1f,1f);
					sp_Disposition.color = new Color(1f,1f,1f);
					sp_Sales.color = new Color(1f,1f,1f);
					sp_Auto.color = new Color(1f,1f,1f);
					break;
			}
		}
	}

	/// <summary>
	/// A blocked click returns before the tutorial check at the end, and so does a refused Auto
	/// click. A click on the tab that is already open plays no sound but still reaches the tutorial
	/// check.
	/// </summary>
	void Onclick(GameObject go)
	{
		if (btn_Product == go)
		{
			if (bBlockAll == true)
				return;

			if (btn_Product_Highlight.activeSelf == false)
			{
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
				ShowProductMake();
			}
		}
		else if (btn_Sawon == go)
        {
            if (bBlockAll == true)
				return;

			if (btn_Sawon_Highlight.activeSelf == false)
			{
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
				ShowSawonUI();
			}
        }
        else if(btn_Sales ==go)
        {
            if (bBlockAll == true)
                return;

            if (btn_Sales_Highlight.activeSelf == false)
            {
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
                AllOffObject();
                Refresh(OfficeTabType.Sales);
                rankingUI.Show();
                // Opening the Sales tab clears the new-record marker that NewRecord(true) may have
                // shown.
                NewRecord(false);
            }
        }
		else if (btn_Disposition == go)
		{
			if (bBlockAll == true)
				return;

			if (btn_Disposition_Highlight.activeSelf == false)
			{
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
                AllOffObject ();
	            Refresh (OfficeTabType.Disposition);
	            dispositionUI.Show ();  
            }
		}
        else if(btn_Auto == go)
        {
            if (bBlockAll == true)
                return;

            if (btn_Auto_Highlight.activeSelf == false)
            {
                // A negative ProductLevel keeps the Auto tab closed. It plays the error click and
                // shows warning texts 304/305 instead.
                if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < 0)
                {
                    Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
                    Singleton<PopupManager>.Instance.pop_Warning.Show(304, 305);
                    return;
                }

                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

                AllOffObject();
                Refresh(OfficeTabType.Auto);
                autoUI.Show();
            }
        }

        // Runs for every click that was not stopped by a return above, including clicks on an
        // already open tab.
        Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
    }

    /// <summary>
    /// "D2" pads to at least two digits, so a month of 7 shows as "07", while 100 would still show
    /// all three digits.
    /// </summary>
    public void UpdateTimer()
    {
		lb_Year.text = Singleton<GameEventManager>.Instance.Year.ToString("D2");
		lb_Month.text = Singleton<GameEventManager>.Instance.Month.ToString("D2");
		lb_Day.text = Singleton<GameEventManager>.Instance.Day.ToString("D2");
    }

	/// <summary>
	/// Redraws at once with None, so blocking dims every tab and unblocking shows them all white
	/// with no highlight.
	/// </summary>
	public void BlockAllButton(bool block)
	{
		bBlockAll = block;
		Refresh (OfficeTabType.None);
	}

	void AllOffObject()
    {
        productMakeUI.Hide();
        sawonUI.Hide ();
		rankingUI.Hide ();
		dispositionUI.Hide ();
        autoUI.Hide();
    }

	/// <summary>
	/// Marks the union-sales reward flag in secure prefs and on the company, picks a random product
	/// item, and selects it and its product type before opening the Product tab. It goes straight
	/// to the material-select step through Refresh and ChangeStep rather than through
	/// ShowProductMake.
	/// </summary>
	public void UnionSalesStart()
	{
		SecurityPlayerPrefs.SetInt ("isUnionReward", 1);
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.isUnionSales = true;

		// Unity's integer Random.Range excludes its max, so the +1 lets ProductLevel itself be
		// picked. For example, 20 gives 18, 19 or 20. m_ProductItem must have an entry at every
		// index up to ProductLevel.
		int rnd = UnityEngine.Random.Range (18, Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel + 1);
		// The item's productType_id is used as an index into m_ProductType, so that table must
		// hold an entry at every id the items use.
		int typeid = (int)Singleton<TableDataManager>.Instance.m_ProductItem[rnd].productType_id;

		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectType = Singleton<TableDataManager>.Instance.m_ProductType[typeid];
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem = Singleton<TableDataManager>.Instance.m_ProductItem[rnd];
		productMakeUI.SetUnionSales ();

		AllOffObject();
		Refresh (OfficeTabType.Product);
		productMakeUI.Refresh ();
		productMakeUI.ChangeStep (ProductStep.Production_MaterialSelect);
	}
    
    public void ShowProductMake()
    {
        AllOffObject();
        Refresh(OfficeTabType.Product);
        productMakeUI.Show();
    }

    public void ShowSawonUI()
    {
    	AllOffObject();
		Refresh(OfficeTabType.Sawon);   
        sawonUI.Show();
    }
    
    public void NewRecord(bool isON)
    {
        go_NewRec.SetActive(isON);
    }

    public void EnterpriseRefresh()
    {
        // Formats the value with "N0", which adds group separators and drops decimals, so 1234567
        // shows as 1,234,567 in the current culture.
        lb_Enterprise.text = "자산가치 : " + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.EnterpriseValue.ToString("N0");
    }


    /// <summary>
    /// The click sound plays first for every button here, even when an icon toggle is then ignored
    /// because a slide is running.
    /// </summary>
    void Onclick_Google(GameObject go)
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

        if (btn_Achieve == go)
        {
            // 업적 보여주기.
            Singleton<GPGS_Manager>.Instance.ShowAchievementsUI();
        }
        else if (btn_Quest == go)
		{
            // 리더보드.
            Singleton<GPGS_Manager>.Instance.ShowLeaderBoardUI_One();
		}
        else if(btn_ScreenShot == go)
        {
            // Capture runs as a coroutine on this object, so deactivating the office screen
            // mid-capture stops it.
            StartCoroutine(Singleton<AddFunc_Manager>.Instance.Capture());
        }
        else if (btn_Option == go)
		{
			Singleton<OfficeUI>.Instance.Popup_Option.Show();
		}
		else if (sp_IconOpen.gameObject == go)
		{
			// Ignoring clicks during a slide keeps isOpenIcon and the running coroutine heading
			// the same way.
			if (isMove)
				return;

			isMove = true;
			isOpenIcon = !isOpenIcon;
			MoveIcon(isOpenIcon);
		}
    }

	public void MoveIcon(bool isOpen)
	{
		// The coroutine runs on this object, so deactivating it stops the slide midway; OnEnable
		// takes it up again. isMove is cleared only when an end point is reached.
		StartCoroutine (MoveIconSet (isOpen));
	}

	/// <summary>
	/// Also runs on first activation, but isMove starts false, so nothing happens until a slide has
	/// been cut short.
	/// </summary>
	void OnEnable()
	{
		if (isMove)
			MoveIcon(isOpenIcon);
	}

	/// <summary>
	/// Each fixed step tests localPosition.x and then either snaps to the end point or moves by 2 *
	/// fixedDeltaTime through Translate. Because the test uses local coordinates while the step
	/// goes through Translate, the number of steps depends on the parent's scale.
	/// </summary>
	IEnumerator MoveIconSet(bool isOpen)
	{
		if (isOpen)
		{
			sp_IconOpen.flip = UIBasicSprite.Flip.Horizontally;
			while (true)
			{
				if (sp_IconOpen.transform.localPosition.x <= 48)
				{
					// Snapping fixes x to the end point and y to 347 and sets z to 0, so any
					// overshoot from the last step is undone.
					sp_IconOpen.transform.localPosition = new Vector3 (48, 347);
					isMove = false;
					break;
				}
				else
					sp_IconOpen.transform.Translate (-2 * Time.fixedDeltaTime, 0, 0);

				yield return new WaitForFixedUpdate ();
			}
		}
		else
		{
			sp_IconOpen.flip = UIBasicSprite.Flip.Nothing;
			while (true)
			{
				if (sp_IconOpen.transform.localPosition.x >= 333)
				{
					// The closed end point mirrors the open one at x 48, and clearing isMove here
					// is what lets the next toggle click through.
					sp_IconOpen.transform.localPosition = new Vector3 (333, 347);
					isMove = false;
					break;
				}
				else
					sp_IconOpen.transform.Translate (2 * Time.fixedDeltaTime, 0, 0);

				yield return new WaitForFixedUpdate ();
			}
		}
	}
}
