/*
 * A tappable rich event character: each tap pays out gold scaled from the selected item's buy
 * price and the staff's average D_Sale stat, spawns coins and a touch effect, and plays clip
 * "710". Start caches both payout inputs before any tap can use them. Update drives a two-state
 * machine that drops back to None when the clip ends, and EndMove removes the character from the
 * current sale place.
 */
using UnityEngine;

public class EventRich : SaleActor, EventChar
{
    public enum RichState
    {
        None,
        Act1,
    }

    public const SawonID m_RichId = SawonID.Event_Rich;

    public RichState m_State;

    public Animator m_TouchEffect_Anim;
    /// <summary>
    /// 상품 원가
    /// </summary>
    private int product_price;

    /// <summary>
    /// 종업원 평균 증가유형 갯수
    /// </summary>
    private int Sawon_Stat;


    public void onClick(GameObject obj)
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Gold_get);
        // Payout is product_price * Sawon_Stat / 20 in integer math; a price of 100 and an average
        // stat of 30 give 3000 / 20 = 150 gold.
        Singleton<MainUI>.Instance.GoldPlusEffect(product_price * Sawon_Stat / 20);

        // Maps the character's world position through the main camera to screen space and back
        // through the UI camera, then lifts it by 0.15 so the coins appear just above it on the UI
        // layer.
        Vector3 tPos = (UIManager.Instance.UICamera.ScreenToWorldPoint(MainManager.Instance.MainCamera.WorldToScreenPoint(transform.position)) + new Vector3(0f, 0.15f, 0f));
        Singleton<PrefabManager>.Instance.Create_CoinMgr(5, 0.02f, tPos);
        // Restarts the touch effect from its first frame on every tap.
        m_TouchEffect_Anim.Play("Touch_Effect", -1, 0f);

        // Switches only when not already in Act1, so rapid taps do not restart clip "710".
        if (m_State != RichState.Act1)
            SetEventState(RichState.Act1);
    }

    protected override void Awake()
    {
        base.Awake();

        EventChar_Init();
        FingerNotice_Create(true);
    }

    protected override void Start()
    {
        base.Start();

        UIEventListener.Get(gameObject).onClick = onClick;

        CompanyManager.CompanyInfo tInfo = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        product_price = tInfo.SelectItem.buyGold;
        int tStatSum = 0;
        for (int i = 0; i < tInfo.List_Sawon.Count; i++)
            tStatSum += tInfo.List_Sawon[i].m_SSIF.m_FinalStat.D_Sale;
        // Integer average of D_Sale over the staff list; stats of 10, 20 and 25 give 55 / 3 = 18.
        Sawon_Stat = tStatSum / tInfo.List_Sawon.Count;
    }

    protected override void Update()
    {
        // Returning before base.Update freezes both movement and the state machine while the game
        // is paused.
        if (MainManager.InGamePause) return;

        base.Update();

        EventState_Update();
    }

    public override void StartMove()
    {
    }

    public override void EndMove()
    {
        EventEnd();
    }

    public override void Gauge_Update(Sawon _sawon)
    {
        // 안씀
    }

    #region  --- EventChar Interface ---
    public void EventChar_Init()
    {
        // 캐릭 데이터 가져오기
        SawonData tSawonData = Singleton<TableDataManager>.Instance.m_SawonData.Find(_find => _find.id == SawonID.Event_Rich);

        // 캐릭 패턴 가져오기
        CostumeData tBody = Singleton<TableDataManager>.Instance.m_CostumeData.Find(_find => _find.id == tSawonData.Parts_Body);

        // 캐릭 변경
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, tSawonData.Parts_Head);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, tSawonData.Parts_Face[FaceKind.Default]);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, tBody.fileName);

        // 게이지는 안쓴다..
        Gauge_SetVisible(false);

    }

    public void SetEventState(System.Enum _state)
    {
        m_State = (RichState)_state;

        switch (m_State)
        {
            case RichState.None:
                MoveStop(false);
                break;
            case RichState.Act1:
                SetAnimation("710", true);
                break;
            default:
                break;
        }
    }

    public void EventState_Update()
    {
        switch (m_State)
        {
            case RichState.None:
                break;
            case RichState.Act1:
                // Act1 lasts only while the current clip plays; after that, None resumes movement.
                if (!m_CurClip_Play)
                {
                    SetEventState(RichState.None);
                }
                break;
            default:
                break;
        }
    }

    public void EventEnd()
    {
        MainManager.Instance.Current_Saleplace.RemoveSaleEventChar(this);
    }

    public void EventCharDestroy()
    {
        Destroy(gameObject);
    }

    #endregion

}
