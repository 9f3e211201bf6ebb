/*
 * Event character that gathers Sawons. Each tap pulls the next Sawon from the sale place's
 * rotation and hands it a scale and position value by arrival order, and the first arrival reveals
 * the gauge. Gauge_Update drains HP using the calling Sawon's social stats. At zero the actor is
 * marked cleared, a score from that Sawon's sale stats is offered, and on the next frame every
 * attached Sawon goes back to the rotation. While Sawons are attached and it is moving, a
 * once-a-second roll can stop it for an animated act, pausing the Sawons' action until the clip
 * ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventChinese : SaleActor, EventChar
{
    /// <summary>
    /// Replaced in EventChar_Init by twice the selected item's passbyHP; 30 holds only until then.
    /// </summary>
    private float m_MaxHP = 30;
    private float m_HP;
    public List<Sawon> List_Sawon = new List<Sawon>();
    public bool m_isOK;
    private int SaleScore;
    /// <summary>
    /// Seconds toward the next act roll. It grows only while the actor is moving with a visible
    /// gauge and at least one Sawon attached.
    /// </summary>
    private float m_ActDelay;

    public const SawonID m_ChieseId = SawonID.Event_Chinese;

    public enum ChineseState
    {
        None,
        Act1,
        Act2,
        OK
    }

    public ChineseState m_State;

    public void onClick(GameObject obj)
    {
        Sale_AddSawon();
    }

    protected override void Awake()
    {
        base.Awake();

        EventChar_Init();
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();

        UIEventListener.Get(this.gameObject).onClick = onClick;
    }

    protected override void Update()
    {
        if (MainManager.InGamePause)
        {
            return;
        }

        base.Update();

        EventState_Update();
    }

    /// <summary>
    /// Clears m_isOK so taps can add Sawons again; the gauge stays hidden until the first one
    /// joins.
    /// </summary>
    public override void StartMove()
    {
        m_isOK = false;
    }

    /// <summary>
    /// Sawons are handed back to the rotation before the actor leaves the sale place, so none stay
    /// attached to it.
    /// </summary>
    public override void EndMove()
    {
        Sale_RemoveSawon();
        EventEnd();
    }

    /// <summary>
    /// Each call subtracts deltaTime times (C_Social + m_OSSP) / 3 of the given Sawon. Example: a
    /// sum of 15 at deltaTime 0.02 drains 0.1 HP, so 30 HP lasts 300 such calls. The Sawon whose
    /// call brings HP to zero is the one whose sale stats set the score.
    /// </summary>
    public override void Gauge_Update(Sawon _sawon)
    {
        if(Gauge_GetVisible() == true)
        {
            m_HP = m_HP - (Time.deltaTime * (_sawon.m_SSIF.m_FinalStat.C_Social + _sawon.m_OSSP) / 3);

            Gauge_SetValue(m_HP / m_MaxHP);

            if (m_HP <= 0)
            {
                m_isOK = true;
                Gauge_SetVisible(false);
                // The result is stored in an int, so the division truncates: stats summing to 25
                // give 8. Random.Range(1, 4) returns 1 to 3, so the award is 18 to 22.
                SaleScore = ((_sawon.m_SSIF.m_FinalStat.D_Sale + _sawon.m_OSSC + _sawon.m_ATSL) / 3);
                Sale_Take((Random.Range(1, 4)+SaleScore) * 2);
                SetEventState(ChineseState.OK);
            }
        }
    }

    public void Sale_Take(int _cnt)
    {
        // Score and its floating text apply only while the company is in the Sell_Selling step;
        // otherwise the award is dropped.
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.Sell_Selling)
        {
            string str = "+ " + _cnt + Singleton<TableDataManager>.Instance.GetLocalizeText(478);
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform, str, IndicateTextType.Score_Noraml_State);
            
            Singleton<CompanyManager>.Instance.Calc_AllScore(_cnt);
        }
    }




    /// <summary>
    /// Ignored once cleared. SaleRotaion_Go may return null, and then nothing is attached.
    /// </summary>
    public void Sale_AddSawon()
    {
        if (m_isOK == false)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up, false);

            Sawon temp_Sawon = MainManager.Instance.Current_Saleplace.SaleRotaion_Go();

            if (temp_Sawon != null)
            {
                List_Sawon.Add(temp_Sawon);
                int Snum = List_Sawon.Count;
     
                float _sizeData = 1;
                float _posData = 0;
     
                // The attached count picks the scale and position values passed to SaleActor_Set.
                // For example, the third Sawon gets 0.9 and 0, and the seventh gets 0.7 and -0.4.
                // From the eighth on, the defaults 1 and 0 apply.
                switch (Snum)
                {
                    case 1:
                        _sizeData = 1;
                        _posData = 0.2f;
                        Gauge_SetVisible(true);
                        break;
                    case 2:
                        _sizeData = 1.1f;
                        _posData = 0.1f;
                        break;
                    case 3:
                        _sizeData = 0.9f;
                        _posData = 0;
                        break;
                    case 4:
                        _sizeData = 1.0f;
                        _posData = -0.1f;
                        break;
                    case 5:
                        _sizeData = 0.8f;
                        _posData = -0.2f;
                        break;
                    case 6:
                        _sizeData = 0.9f;
                        _posData = -0.3f;
                        break;
                    case 7:
                        _sizeData = 0.7f;
                        _posData = -0.4f;
                        break;
                }
    
                temp_Sawon.SaleActor_Set(this, _sizeData, _posData);
            }
        }
    }

    /// <summary>
    /// Same as Sale_AddSawon but for a Sawon chosen by the caller. SaleRotaion_AutoGo is called
    /// with it before the null check.
    /// </summary>
    public void Sale_AddSawon_Auto(Sawon _sawon)
    {
        if (m_isOK == false)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up, false);
            
            MainManager.Instance.Current_Saleplace.SaleRotaion_AutoGo(_sawon);

            if (_sawon != null)
            {
                List_Sawon.Add(_sawon);
                int Snum = List_Sawon.Count;
     
                float _sizeData = 1;
                float _posData = 0;
     
                switch (Snum)
                {
                    case 1:
                        _sizeData = 1;
                        _posData = 0.2f;
                        Gauge_SetVisible(true);
                        break;
                    case 2:
                        _sizeData = 1.1f;
                        _posData = 0.1f;
                        break;
                    case 3:
                        _sizeData = 0.9f;
                        _posData = 0;
                        break;
                    case 4:
                        _sizeData = 1.0f;
                        _posData = -0.1f;
                        break;
                    case 5:
                        _sizeData = 0.8f;
                        _posData = -0.2f;
                        break;
                    case 6:
                        _sizeData = 0.9f;
                        _posData = -0.3f;
                        break;
                    case 7:
                        _sizeData = 0.7f;
                        _posData = -0.4f;
                        break;
                }
    
                _sawon.SaleActor_Set(this, _sizeData, _posData);
            }
        }
    }

    /// <summary>
    /// Detaches every attached Sawon and hands it back through SaleRotaion_Comback, then empties
    /// the list so a later call returns at once.
    /// </summary>
    public void Sale_RemoveSawon()
    {
        if (List_Sawon.Count == 0)
            return;

        foreach (Sawon _sawon in List_Sawon)
        {
            _sawon.SaleActor_Remove();
            MainManager.Instance.Current_Saleplace.SaleRotaion_Comback(_sawon);
        }
        List_Sawon.Clear();

    }

    public void EventChar_Init()
    {
        SawonData _SawonEvent = Singleton<TableDataManager>.Instance.m_SawonData.Find(find => find.id == SawonID.Event_Chinese);
        CostumeData _BodyEvent = Singleton<TableDataManager>.Instance.m_CostumeData.Find(find => find.id == _SawonEvent.Parts_Body);

        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, _SawonEvent.Parts_Head);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, _SawonEvent.Parts_Face[FaceKind.Default]);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, _BodyEvent.fileName);

        // HP scales with the company's selected item: a passbyHP of 15 gives 30.
        m_MaxHP = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.passbyHP * 2.0f;

        m_HP = m_MaxHP;
        Gauge_Init(140);
    }
        
    public void SetEventState(System.Enum _state)
    {
        m_State = (ChineseState)_state;

        switch (m_State)
        {
            // Once cleared, the Cheat sale test can raise the exit speed (4 when m_SaleSpeed is
            // -1) or end the move. In every case movement resumes and the attached Sawons resume
            // their action.
            case ChineseState.None:

                if(m_isOK)
                {
                    if(Singleton<Cheat>.Instance.m_SaleTest == Cheat.SaleTest.Run)
                    {
                        m_Speed = (Singleton<Cheat>.Instance.m_SaleSpeed == -1.0f ? 4.0f : Singleton<Cheat>.Instance.m_SaleSpeed);    
                    }
                    else if(Singleton<Cheat>.Instance.m_SaleTest == Cheat.SaleTest.Destroy)
                    {
                        forcibly_MoveEnd();
                    }    
                }
                               
                MoveStop(false);

                foreach (Sawon _sawon in List_Sawon)
                {
                    _sawon.SaleActor_SawonAction(true);
                }

                break;


            case ChineseState.Act1:
                MoveStop(true);
                SetAnimation("700", true, 0);
                SetAnimationSpeed("700", 1.0f);

                // Faces the model by travel direction: 180 degrees around Y when moving right, 0
                // otherwise.
                if (m_MoveDircet == MoveDirect.Right)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }

                foreach (Sawon _sawon in List_Sawon)
                {
                    _sawon.SaleActor_SawonAction(false);
                }
                break;

            case ChineseState.Act2:
                MoveStop(true);
                SetAnimation("701", true, 0);
                SetAnimationSpeed("701", 1.0f);

                if (m_MoveDircet == MoveDirect.Right)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }

                foreach (Sawon _sawon in List_Sawon)
                {
                    _sawon.SaleActor_SawonAction(false);
                }
                break;

            // Only plays a sound; the Sawons are released on the next EventState_Update.
            case ChineseState.OK:
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Score_up2, false);
                break;
        }
    }

    public void EventState_Update()
    {
        switch (m_State)
        {
            // Every full second of qualifying movement rolls 0 to 99. A roll under 20, one in
            // five, stops the actor for Act1.
            case ChineseState.None:

                if (m_MoveState == MoveState.Move)
                {
                    if (Gauge_GetVisible() == true)
                    {
                        if (List_Sawon.Count > 0)
                        {
                            m_ActDelay += Time.deltaTime;

                            if (m_ActDelay > 1.0f)
                            {
                                m_ActDelay = 0;
                                
                                int _rate = Random.Range(0, 100);

                                if (_rate < 20)
                                {
                                    SetEventState(ChineseState.Act1);
                                    return;
                                }

                                if (_rate < 20)
                                {
                                    SetEventState(ChineseState.Act2);
                                    return;
                                }
                            }
                        }
                    }
                }
                break;

            case ChineseState.Act1:

                if (m_CurClip_Play == false)
                    SetEventState(ChineseState.None);

                break;


            // Releases the Sawons, then None applies the cleared exit rules and resumes movement.
            case ChineseState.OK:

                Sale_RemoveSawon();
                SetEventState(ChineseState.None);
                break;
        }
    }

    public void EventEnd()
    {
        MainManager.Instance.Current_Saleplace.RemoveSaleEventChar(this);
    }

    public void EventCharDestroy()
    {
        GameObject.Destroy(gameObject);
    }
}
