using UnityEngine;

/// <summary>
/// A walker across the sale place: it comes in from one side on a random line of the street, walks
/// at m_Speed to the other side and leaves there (EndMove); then it comes in again. It carries the
/// sale gauge over its head and the finger that asks for a tap.
/// </summary>
public abstract class SaleActor : Anim
{
    public enum MoveDirect
    {
        Left,
        Right
    }

    public enum MoveState
    {
        Ready,  // 출발 대기
        Move,
        Stop,
        End     // 반대편 도착
    }

    public MoveDirect m_MoveDircet;
    public MoveState m_MoveState = MoveState.Ready;

    // 초당 이동거리
    public float m_Speed = 1f;

    // The street runs from x -6 to 6; its height goes from MoveRange_Y_Left at the left end to
    // MoveRange_Y_Right at the right end, and its lines lie MoveRange_Y_LineGap apart above that.
    public float MoveRange_Y_Left;
    public float MoveRange_Y_Right;
    public float MoveRange_Y_LineGap;
    public int MoveRange_Y_LineCnt = 3;

    protected Finger m_FingerNotice = null; // 손가락 오브젝트

    Gauge m_Gauge;
    float m_CreateDelay;
    string m_MoveClipName = "008";

    protected override void Awake()
    {
        base.Awake();

        Saleplace tPlace = MainManager.Instance.Current_Saleplace;
        MoveRange_Y_Left = tPlace.MoveRange_Y_Left;
        MoveRange_Y_Right = tPlace.MoveRange_Y_Right;
        MoveRange_Y_LineGap = tPlace.MoveRange_Y_LineGap;

        m_Gauge = Singleton<PrefabManager>.Instance.Create_SaleGauge(transform).GetComponent<Gauge>();
        m_Gauge.gameObject.SetActive(false);
    }

    protected override void Start()
    {
        base.Start();

        MoveSet();
    }

    protected override void Update()
    {
        base.Update();

        switch (m_MoveState)
        {
            case MoveState.Ready:
                m_CreateDelay -= Time.deltaTime;
                if (m_CreateDelay <= 0f)
                    MoveBegin();
                break;
            case MoveState.Move:
                MoveUpdate();
                break;
            case MoveState.End:
                // 다시 들어온다
                MoveSet();
                MoveBegin();
                break;
        }
    }

    void OnDestroy()
    {
        if (m_Gauge != null)
            Destroy(m_Gauge.gameObject);
        if (m_FingerNotice != null)
        {
            Singleton<ObjectPool>.Instance.Restore(m_FingerNotice.gameObject);
            m_FingerNotice = null;
        }
    }

    /// <summary>
    /// 처음 움직일 때 (걷기 시작한 직후)
    /// </summary>
    public virtual void StartMove() { }

    /// <summary>
    /// 반대편에 도착했을 때
    /// </summary>
    public virtual void EndMove() { }

    /// <summary>
    /// Called each frame by the staff member who serves this walker.
    /// </summary>
    public virtual void Gauge_Update(Sawon _sawon) { }

    /// <summary>
    /// The first walk waits this long after the walker is made.
    /// </summary>
    public void SetCreateDelay(float _delay)
    {
        m_CreateDelay = _delay;
    }

    public void SetMoveClipName(string _clipname)
    {
        m_MoveClipName = _clipname;
    }

    #region --- Move ---
    // 출발할 쪽과 줄을 정해서 그 끝에 선다
    void MoveSet()
    {
        m_MoveDircet = Random.Range(0, 2) == 0 ? MoveDirect.Left : MoveDirect.Right;
        float tPosX = m_MoveDircet == MoveDirect.Right ? -6f : 6f;
        float tPosY = MoveRange_Y_Left + (MoveRange_Y_Right - MoveRange_Y_Left) * (tPosX + 6f) / 12f
            + MoveRange_Y_LineGap * Random.Range(0, MoveRange_Y_LineCnt);
        transform.position = new Vector3(tPosX, tPosY, 0f);
        m_MoveState = MoveState.Ready;
    }

    void MoveBegin()
    {
        m_Speed = 1f;
        m_MoveState = MoveState.Move;
        MoveLook();
        SetAnimation(m_MoveClipName);

        StartMove();
    }

    void MoveUpdate()
    {
        // Walks along the street's slope from where it stands, so a jump off its line is kept.
        float tMoveX = m_Speed * Time.deltaTime * (m_MoveDircet == MoveDirect.Right ? 1f : -1f);
        transform.position += new Vector3(tMoveX, tMoveX * (MoveRange_Y_Right - MoveRange_Y_Left) / 12f, 0f);

        if ((m_MoveDircet == MoveDirect.Right && transform.position.x >= 6f)
            || (m_MoveDircet == MoveDirect.Left && transform.position.x <= -6f))
        {
            forcibly_MoveEnd();
        }
    }

    // 걷는 방향을 본다
    void MoveLook()
    {
        if (m_MoveDircet == MoveDirect.Left)
            transform.eulerAngles = new Vector3(0f, 0f, 0f);
        else
            transform.eulerAngles = new Vector3(0f, 180f, 0f);
    }

    /// <summary>
    /// true stops the walk where it is; false walks on with the walking clip. Before the walk has
    /// begun, or once it has ended, it changes nothing.
    /// </summary>
    public void MoveStop(bool _stop)
    {
        if (m_MoveState != MoveState.Move && m_MoveState != MoveState.Stop)
            return;

        if (_stop)
        {
            m_MoveState = MoveState.Stop;
        }
        else
        {
            m_MoveState = MoveState.Move;
            MoveLook();
            SetAnimation(m_MoveClipName);
        }
    }

    /// <summary>
    /// Ends the walk at once, where it is.
    /// </summary>
    public void forcibly_MoveEnd()
    {
        m_MoveState = MoveState.End;
        EndMove();
    }
    #endregion

    #region --- Gauge ---
    /// <summary>
    /// Full and hidden, _height above the walker.
    /// </summary>
    public void Gauge_Init(int _height)
    {
        m_Gauge.GetComponent<MoveFollow>().m_Offset = new Vector3(0f, _height, 0f);
        m_Gauge.SetGauget(1f);
        m_Gauge.gameObject.SetActive(false);
    }

    public bool Gauge_GetVisible()
    {
        return m_Gauge.gameObject.activeSelf;
    }

    public void Gauge_SetVisible(bool _visible)
    {
        m_Gauge.gameObject.SetActive(_visible);
    }

    public float Gauge_GetValue()
    {
        return m_Gauge.GetGauge();
    }

    public void Gauge_SetValue(float _value)
    {
        m_Gauge.SetGauget(_value);
    }

    public void Gauge_SetEventCharMode()
    {
        m_Gauge.SetEventCharMode();
    }

    public void Gauge_SetRageMode(bool _rage)
    {
        m_Gauge.SetRageMode(_rage);
    }
    #endregion

    public void FingerNotice_Create(bool _eventChar)
    {
        if (m_FingerNotice == null)
        {
            m_FingerNotice = Singleton<PrefabManager>.Instance.Create_FingerNotice(transform, false, _eventChar).GetComponent<Finger>();
        }
    }
}
