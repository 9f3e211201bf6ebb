/*
 * A randomly dressed passerby that walks through the sale place waiting for a sale. StartMove
 * rerolls its look and hit points and queues it in the sale place's order list. A tap or
 * Sale_Start_Auto then binds an employee from the sale rotation, and Gauge_Update drains hit
 * points each frame from that employee's stats. At zero the passerby scores points through
 * Sale_Take and plays its OK clip, and Passer_Update hands the employee back to the rotation when
 * that clip ends. While a sale runs, the state machine now and then plays surprise or dance
 * reactions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
/// <summary>
/// 지나가는 사람
/// </summary>
public class Passerby : SaleActor
{
	public enum PasserbyState
	{
		None	 /*  아무상태 아님!  */
        , Act1	 /*  놀람  */
        , Act2	 /*  춤추기  */
        , OK	 /*  만족  */
        , SkillStop  /* 스킬멈춤 */
	}

    public PartsManager m_PartsMgr;
    public float m_HP;
    public int m_MaxHP = 100;
    /// <summary>
    /// Employee currently selling to this passerby, or null while it waits; Act2 and OK call into
    /// it, so they need it set.
    /// </summary>
    [System.NonSerialized] public Sawon m_Sawon;
    /// <summary>
    /// Set once this pass has completed a sale; it blocks any further sale until StartMove clears
    /// it.
    /// </summary>
    public bool m_isOK;
    public GameObject m_Vibration;

    public PasserbyState m_State = PasserbyState.Act1;

    private int SaleScore;

    /// <summary>
    /// Seconds since the last reaction roll in Passer_Update.
    /// </summary>
    private float m_ActDelay;

    StringBuilder _SaleStr = new StringBuilder();

    /// <summary>
    /// Part tables shared by every passerby; the first Awake that finds a table empty fills it with
    /// the entries marked passerbyUse.
    /// </summary>
    public static List<HeadData> List_Head = new List<HeadData>();
    public static List<FaceData> List_Face = new List<FaceData>();
    public static List<CostumeData> List_Costume = new List<CostumeData>();


    public void onClick(GameObject obj)
    {
        Sale_Start();
    }

    protected override void Awake()
    {
        base.Awake();

        m_PartsMgr = transform.GetComponent<PartsManager>();

        if (List_Head.Count == 0)
        {
            foreach (HeadData tData in Singleton<TableDataManager>.Instance.m_HeadData)
            {
                if (tData.passerbyUse == true)
                    List_Head.Add(tData);
            }
        }
        if (List_Face.Count == 0)
        {
            foreach (FaceData tData in Singleton<TableDataManager>.Instance.m_FaceData)
            {
                if (tData.passerbyUse == true)
                    List_Face.Add(tData);
            }
        }
        if (List_Costume.Count == 0)
        {
            foreach (CostumeData tData in Singleton<TableDataManager>.Instance.m_CostumeData)
            {
                if (tData.passerbyUse == true)
                    List_Costume.Add(tData);
            }
        }

    }

    protected override void Start()
    {
        base.Start();

        UIEventListener.Get(gameObject).onClick = onClick;

        SetState(PasserbyState.None);
        FingerNotice_Create(false);
    }

    protected override void Update()
    {
        if (MainManager.InGamePause) return;

        base.Update();

        Passer_Update();
    }

    public override void StartMove()
    {
        // Hit points are reset from the selected item on every pass, so each walk-through starts a
        // fresh sale.
        m_MaxHP = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.passbyHP;
        m_HP = m_MaxHP;

        SetPasserby();
        Gauge_Init(120);
        m_isOK = false;

        // Joins the order list of passersby waiting for an employee; Sale_Start and EndMove take
        // it back out.
        MainManager.Instance.Current_Saleplace.Passerby_Order_Add(this);
    }

    public override void EndMove()
    {
        Sale_RemoveSawon();
        MainManager.Instance.Current_Saleplace.Passerby_Order_Remove(this);
    }

    /// <summary>
    /// 게이지 감소.
    /// </summary>
    public override void Gauge_Update(Sawon _sawon)
    {
        if (Gauge_GetVisible() == false)
            return;


        // Drains HP per second by (C_Social + m_OSSP) / 3 times m_SSSP; e.g. C_Social 20, m_OSSP 10, m_SSSP
        // 1 gives 10 HP per second.
        m_HP -= Time.deltaTime * (_sawon.m_SSIF.m_FinalStat.C_Social + _sawon.m_OSSP) / 3f * _sawon.m_SSSP;
        Gauge_SetValue(m_HP / m_MaxHP);
        if (m_HP <= 0f)
        {
            m_isOK = true;
            Gauge_SetVisible(false);
            // Score is (D_Sale + m_OSSC + m_ATSL) / 3 times m_SSSC, truncated to int; the integer
            // Random.Range then adds a bonus of 1 to 3.
            SaleScore = (int)(((_sawon.m_SSIF.m_FinalStat.D_Sale + _sawon.m_OSSC + _sawon.m_ATSL) / 3) * _sawon.m_SSSC);
            Sale_Take(Random.Range(1, 4) + SaleScore);

            SetState(PasserbyState.OK);
        }
    }

    public void Event_Effect_Vibration(bool var)
    {
        m_Vibration.SetActive(var);
    }

    public void Gauge_Update_Event()
    {
        if (Gauge_GetVisible() == false)
            return;

        // The event drain ignores employees and removes a tenth of max HP per second, so a full
        // gauge empties in ten seconds.
        m_HP -= Time.deltaTime * m_MaxHP / 10f;
        Gauge_SetValue(m_HP / m_MaxHP);
        if (m_HP <= 0f)
        {
            m_isOK = true;
            Gauge_SetVisible(false);

            List<Sawon> list_sawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon;
            // No bound employee is needed here, because the score comes from a randomly chosen
            // staff member.
            int tSawonIdx = Random.Range(0, list_sawon.Count);
            SaleScore = (int)(((list_sawon[tSawonIdx].m_SSIF.m_FinalStat.D_Sale + list_sawon[tSawonIdx].m_OSSC + list_sawon[tSawonIdx].m_ATSL) / 3) * list_sawon[tSawonIdx].m_SSSC);
            Sale_Take(Random.Range(1, 4) + SaleScore);

            // OK calls into m_Sawon, so a passerby drained without an employee goes straight back
            // to None.
            if (m_Sawon != null)
                SetState(PasserbyState.OK);
            else
                SetState(PasserbyState.None);
        }
    }

    public void SetPasserby()
    {
        // Integer Random.Range excludes its maximum, so each index falls inside its list; head and
        // face are set by id, the body by file name.
        int tHeadIdx = Random.Range(0, List_Head.Count);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, List_Head[tHeadIdx].id);

        int tFaceIdx = Random.Range(0, List_Face.Count);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, List_Face[tFaceIdx].id);

        int tBodyIdx = Random.Range(0, List_Costume.Count);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, List_Costume[tBodyIdx].fileName);
    }

    public void Sale_Take(int _cnt)
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Score_up2);

        // Empties the reused builder before composing text such as "+5 " followed by localized
        // string 478.
        _SaleStr.Length = 0;
        _SaleStr.Capacity = 0;

        _SaleStr.Append("+");
        _SaleStr.Append(_cnt);
        _SaleStr.Append(" ");
        _SaleStr.Append(Singleton<TableDataManager>.Instance.GetLocalizeText(478));

        Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                _SaleStr.ToString(), IndicateTextType.Score_Noraml_State);

        // The same count shown on screen is added to the company's total score.
        Singleton<CompanyManager>.Instance.Calc_AllScore(_cnt);
    }

    public void Sale_Start()
    {
        // A tap starts a sale only if this pass has not finished, the gauge still has value and no
        // employee is bound.
        if (!m_isOK && Gauge_GetValue() > 0f && m_Sawon == null)
        {
            Sawon tSawon = MainManager.Instance.Current_Saleplace.SaleRotaion_Go();
            // A null result means the rotation had no employee to send, and the tap does nothing.
            if (tSawon != null)
            {
                Singleton<SkillButtonManager>.Instance.ReduceCoolTime();
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up);
                m_Sawon = tSawon;
                m_Sawon.SaleActor_Set(this);
                Gauge_SetVisible(true);

                FingerNotice_Show(false);
                // Once served, the passerby leaves the waiting order so it is not picked again.
                MainManager.Instance.Current_Saleplace.Passerby_Order_Remove(this);
            }
        }
    }

    public void Sale_Start_Auto(Sawon _sawon)
    {
        // Unlike a tap, the auto path is handed its employee, skips the gauge-value check and
        // leaves the finger notice alone.
        if (!m_isOK && m_Sawon == null)
        {
            MainManager.Instance.Current_Saleplace.SaleRotaion_AutoGo(_sawon);
            if (_sawon != null)
            {
                Singleton<SkillButtonManager>.Instance.ReduceCoolTime();
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up);
                m_Sawon = _sawon;
                m_Sawon.SaleActor_Set(this);
                Gauge_SetVisible(true);

                MainManager.Instance.Current_Saleplace.Passerby_Order_Remove(this);
            }
        }
    }

    public void Sale_RemoveSawon()
    {
        if (m_Sawon != null)
        {
            m_Sawon.SaleActor_Remove();
            MainManager.Instance.Current_Saleplace.SaleRotaion_Comback(m_Sawon);
            // Clearing the reference makes later calls, from EndMove or the OK state, do nothing.
            m_Sawon = null;
        }
    }

    #region  --- FSM ---
    public void SetState(PasserbyState _state)
    {
        m_State = _state;
        switch (m_State)
        {
            case PasserbyState.None:
                // After a finished sale, cheat test modes either set the walking speed, to 4 when
                // the cheat speed is -1, or end the walk at once.
                if (m_isOK == true)
                {
                    if (Singleton<Cheat>.Instance.m_SaleTest == Cheat.SaleTest.Run)
                        m_Speed = Singleton<Cheat>.Instance.m_SaleSpeed == -1 ? 4 : Singleton<Cheat>.Instance.m_SaleSpeed;
                    else if (Singleton<Cheat>.Instance.m_SaleTest == Cheat.SaleTest.Destroy)
                        forcibly_MoveEnd();
                }

                MoveStop(false);
                if (m_Sawon != null)
                    m_Sawon.SaleActor_SawonAction(true);
                break;
            case PasserbyState.Act1:
                // The surprise clip plays while the passerby keeps walking; dance and OK stop it
                // first.
                SetAnimation("450",true);
                SetAnimationSpeed("450",1f);
                break;
            case PasserbyState.Act2:
                MoveStop(true);
                SetAnimation("451",true);
                SetAnimationSpeed("451", 1f);

                // Faces the walking direction by turning 180 degrees around y when moving left.
                if (m_MoveDircet == MoveDirect.Left)
                    transform.eulerAngles = new Vector3(0f, 180f, 0f);
                else
                    transform.eulerAngles = new Vector3(0f, 0f, 0f);

                m_Sawon.SaleActor_SawonAction(false);
                break;
            case PasserbyState.OK:
                MoveStop(true);
                SetAnimation("452", true);
                SetAnimationSpeed("452", 1f);

                if (m_MoveDircet == MoveDirect.Left)
                    transform.eulerAngles = new Vector3(0f, 180f, 0f);
                else
                    transform.eulerAngles = new Vector3(0f, 0f, 0f);

                m_Sawon.SaleActor_SawonAction(false);
                break;
            case PasserbyState.SkillStop:
                // SkillStop reuses the dance clip but leaves the employee untouched.
                MoveStop(true);
                SetAnimation("451",true);
                SetAnimationSpeed("451", 1f);

                break;

        }
    }

    public void Passer_Update()
    {
        switch (m_State)
        {
            case PasserbyState.None:
                // Reactions are rolled only while a sale is in progress and the passerby is
                // walking.
                if (m_MoveState == MoveState.Move && Gauge_GetVisible() == true && m_Sawon != null)
                {
                    m_ActDelay += Time.deltaTime;
                    if (m_ActDelay > 1f)
                    {
                        m_ActDelay = 0f;
                        int tRan = Random.Range(0, 100);
                        // Once per second, rolls of 0-9 cause a surprise (10%), 10-19 a dance
                        // (10%), and the other 80% do nothing.
                        if (tRan < 10) // 놀람
                        {
                            SetState(PasserbyState.Act1);
                        }
                        else if (tRan < 20) // 춤추기
                        {
                            SetState(PasserbyState.Act2);
                        }
                    }
                }
                break;
            case PasserbyState.Act1:
                if (!m_CurClip_Play)
                {
                    SetState(PasserbyState.None);
                }
                break;
            case PasserbyState.Act2:
                if (!m_CurClip_Play)
                {
                    SetState(PasserbyState.None);
                }
                break;
            case PasserbyState.OK:
                if (!m_CurClip_Play)
                {
                    // The employee is released before None, so None finds m_Sawon null and does
                    // not resume its action.
                    Sale_RemoveSawon();
                    SetState(PasserbyState.None);
                }
                break;
            case PasserbyState.SkillStop:
                if (!m_CurClip_Play)
                {
                    SetState(PasserbyState.None);
                }
                break;
        }

    }
    #endregion   

    public void FingerNotice_Show(bool _show)
    {
        if (m_FingerNotice != null)
        {
            // The finger hint shows only while the passerby is still unserved and its sale is not
            // finished.
            if (_show == true && m_Sawon == null && m_isOK == false)
                m_FingerNotice.Finger_Show(true);
            else
                m_FingerNotice.Finger_Show(false);
        }
    }

}
