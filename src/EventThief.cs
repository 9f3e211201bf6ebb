/*
 * A thief event character that hops around the sale place until the player taps it down. Each tap
 * costs it one of its 22 hit points through Gauge_Update and raises the odds of its next hop.
 * JumpMove rolls every two seconds and teleports it to a random spot inside the walkable band. At
 * zero hit points it sets the company's thief flag and plays its Die clip, then removes itself
 * from the sale place once that clip ends. EventChar_Init must run before SetFace, because faces
 * are looked up in the cached table row.
 */
using UnityEngine;

public class EventThief : SaleActor, EventChar
{
    public enum ThiefState
    {
        None,
        Act1,
        Die,
    }

    public const SawonID m_ThiefId = SawonID.Event_Thief;

    public ThiefState m_State;

    /// <summary>
    /// Table row cached by EventChar_Init; SetFace reads its face ids from it.
    /// </summary>
    SawonData m_Table = null;

    int m_MaxHp = 22;

    int m_Hp;

    public ThiefJumpImage m_AfterImage;

    float m_DeltaJump = 0f;

    /// <summary>
    /// Extra percentage points added to the next hop roll; it is reset only when a roll succeeds.
    /// </summary>
    int m_PlusJump;


    public void onClick(GameObject obj)
    {
        // A tap both counts as a hit and adds 10 points to the hop chance.
        m_PlusJump += 10;
        Gauge_Update(null);
    }

    protected override void Awake()
    {
        base.Awake();

        EventChar_Init();
    }

    protected override void Start()
    {
        base.Start();

        UIEventListener.Get(gameObject).onClick = onClick;
        FingerNotice_Create(true);
    }

    protected override void Update()
    {
        if (MainManager.InGamePause) return;

        base.Update();

        EventState_Update();

        JumpMove();
    }

    public override void StartMove()
    {
        m_Speed = 1;

        // Hits count only once the gauge is visible, so taps before the thief starts moving are
        // ignored.
        Gauge_SetVisible(true);

    }

    public override void EndMove()
    {
        EventEnd();
    }

    /// <summary>
    /// 구리들처럼 위아래로 멀리 뛸수 있게 하자
    /// </summary>
    public void JumpMove()
    {
        if (m_MoveState != MoveState.Move) return;

        m_DeltaJump += Time.deltaTime;

        if (m_DeltaJump >= 2f)
        {
            // The hop chance is 50 percent plus the tap bonus; two taps since the last success
            // give 70 percent, and five or more make the hop certain.
            if (Random.Range(0, 100) < (50 + m_PlusJump))
            {
                m_PlusJump = 0;
                if (m_State == ThiefState.None)
                {
                    m_DeltaJump = 0f;
                    Jump();
                }
                else
                {
                    // A success while the thief is reacting to a hit skips the hop and retries
                    // half a second later.
                    m_DeltaJump = 1.5f;
                }
            }
            else
            {
                // A failed roll retries after one second and keeps the tap bonus.
                m_DeltaJump = 1f;
            }
        }
    }

    public void Jump()
    {
        // Horizontal step of up to one unit in the walking direction, clamped to the band from -6
        // to 6.
        float tPosX_Move = Random.Range(0f, 1f) * (m_MoveDircet == MoveDirect.Right ? 1 : -1);
        float tPosX = tPosX_Move + transform.position.x;
        tPosX = tPosX < -6f ? -6f : tPosX;
        tPosX = tPosX > 6f ? 6f : tPosX;
        float tRandPosY = Random.Range(0f,
            MoveRange_Y_LineGap * (MoveRange_Y_LineCnt - 1));
        float tPosY = 0f;
        switch (MainManager.Instance.Current_Saleplace.m_SaleplaceType)
        {
            case Saleplace.SalePlaceType.LeftTop:
                // On slanted sale places the floor height varies linearly across x from -6 to 6,
                // highest at x = -6 for LeftTop and at x = 6 for RightTop. With left 2 and right
                // 0, x = 0 gives 2 * 6 / 12 = 1, and the random line offset is added on top.
                tPosY = Mathf.Abs(MoveRange_Y_Left - MoveRange_Y_Right) * Mathf.Abs(6f - tPosX) / (Mathf.Abs(-6f) + Mathf.Abs(6f)) + tRandPosY;
                break;
            case Saleplace.SalePlaceType.RightTop:
                tPosY = Mathf.Abs(MoveRange_Y_Left - MoveRange_Y_Right) * Mathf.Abs(-6f - tPosX) / (Mathf.Abs(-6f) + Mathf.Abs(6f)) + tRandPosY;
                break;
            case Saleplace.SalePlaceType.Straight:
                tPosY = tRandPosY;
                break;
            default:
                break;
        }
        // The lower of the two edge heights is the base for every layout type.
        tPosY += (MoveRange_Y_Left < MoveRange_Y_Right ? MoveRange_Y_Left : MoveRange_Y_Right);
        Vector3 tNewPos = new Vector3(tPosX, tPosY, 0f);

        // The after-image needs the old position, so it is shown before the teleport.
        m_AfterImage.AfterImage_Show(transform.position, tNewPos);

        transform.position = tNewPos;
    }

    public override void Gauge_Update(Sawon _sawon)
    {
        if (Gauge_GetVisible() == false)
            return;

        Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up);
        Singleton<PrefabManager>.Instance.Create_ClickEffect2(transform);

        m_Hp--;
        // The gauge shows remaining hit points as a fraction; the first hit gives 21 / 22, about
        // 0.95.
        Gauge_SetValue(m_Hp / (float)m_MaxHp);
        if (m_Hp <= 0)
        {
            // Hiding the gauge makes later taps return early, so the death is handled only once.
            Gauge_SetVisible(false);
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Thief_out);
            Singleton<CompanyManager>.Instance.m_MyCompanyInfo.bThief = true;
            SetEventState(ThiefState.Die);
        }
        else if (m_State != ThiefState.Act1)
        {
            SetEventState(ThiefState.Act1);
        }
    }


    #region  --- EventChar Interface ---
    public void EventChar_Init()
    {
        // 캐릭 데이터 가져오기
        m_Table = Singleton<TableDataManager>.Instance.m_SawonData.Find(_find => _find.id == SawonID.Event_Thief);

        // 캐릭 패턴 가져오기
        CostumeData tBody = Singleton<TableDataManager>.Instance.m_CostumeData.Find(_find => _find.id == m_Table.Parts_Body);

        // 캐릭 변경
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, m_Table.Parts_Head);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, m_Table.Parts_Face[FaceKind.Default]);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, tBody.fileName);


        SetMoveClipName("720");


        m_Hp = m_MaxHp;
        Gauge_Init(120);
        Gauge_SetEventCharMode();
    }

    public void SetEventState(System.Enum _state)
    {
        m_State = (ThiefState)_state;

        switch (m_State)
        {
            case ThiefState.None:
                SetFace(FaceKind.Default);
                MoveStop(false);
                break;
            case ThiefState.Act1:
                MoveStop(true);
                SetFace(FaceKind.Surprise);
                SetAnimation("721", true);
                break;
            case ThiefState.Die:
                MoveStop(true);
                SetFace(FaceKind.Sad);
                SetAnimation("722", true);
                break;
            default:
                break;
        }
    }

    public void EventState_Update()
    {
        switch (m_State)
        {
            case ThiefState.None:
                break;
            case ThiefState.Act1:
                if (!m_CurClip_Play)
                {
                    SetEventState(ThiefState.None);
                }
                break;
            case ThiefState.Die:
                // The thief leaves the sale place only after the Die clip finishes.
                if (!m_CurClip_Play)
                {
                    EventEnd();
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

    public void SetFace(FaceKind _face)
    {
        int tId = m_Table.Parts_Face[_face];

        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, tId);
    }
    #endregion

}
