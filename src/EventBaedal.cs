/*
 * Tap-to-clear event character. After StartMove shows its gauge, each tap costs one of 20 HP and
 * pauses it on a hit clip, and the last tap marks it cleared and spawns a time-plus effect.
 * SetEventState and EventState_Update drive this as a small state machine, with each animated
 * state falling back to None once its clip ends, which resumes movement. Leaving the route removes
 * it from the current sale place.
 */
using UnityEngine;

public class EventBaedal : SaleActor, EventChar
{
    /// <summary>
    /// Taps needed to clear; the gauge shows m_Hp / m_MaxHp, so 15 HP left displays 0.75.
    /// </summary>
    private int m_MaxHp = 20;
    private int m_Hp;
    public Animator m_TouchEffect_Anim;
    public bool m_isOK;

    public const SawonID m_Baedal = SawonID.Event_Baedal;

    public enum BaedalState
    {
        None,
        Act1,
        OK
    }

    public BaedalState m_State;

    public void onClick(GameObject obj)
    {
        Gauge_Update(null);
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

        FingerNotice_Create(true);
    }

    /// <summary>
    /// While the game is paused, neither the base movement nor the event state machine advances.
    /// </summary>
    protected override void Update()
    {
        if (MainManager.InGamePause)
        {
            return;
        }

        base.Update();

        EventState_Update();
    }

    public override void StartMove()
    {
        m_Speed = 1.0f;
        Gauge_SetVisible(true);
    }

    public override void EndMove()
    {
        EventEnd();
    }

    /// <summary>
    /// Taps pass a null Sawon, which is never read. Taps count only while the gauge is visible, so
    /// taps before StartMove or after clearing do nothing. Act1 is entered only if not already
    /// active, so rapid taps don't restart the hit clip.
    /// </summary>
    public override void Gauge_Update(Sawon _sawon)
    {
        if(Gauge_GetVisible() == true)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up, false);
            
            m_TouchEffect_Anim.Play("Touch_Effect", -1, 0.0f);

            m_Hp--;

            Gauge_SetValue(m_Hp / (float)m_MaxHp);

            if (m_Hp <= 0)
            {
                m_isOK = true;
                Gauge_SetVisible(false);
                SetEventState(BaedalState.OK);
            }
            else
            {
                if (m_State != BaedalState.Act1)
                {
                    SetEventState(BaedalState.Act1);
                }
            }   
        }

    }

    /// <summary>
    /// Dresses the character from its SawonData row. Head and default face are set by part ID, and
    /// the body by the file name of the CostumeData row its Parts_Body points to. It then refills
    /// HP and sets up the gauge.
    /// </summary>
    public void EventChar_Init()
    {
        SawonData _SawonEvent = Singleton<TableDataManager>.Instance.m_SawonData.Find(find => find.id == SawonID.Event_Baedal);
        CostumeData _BodyEvent = Singleton<TableDataManager>.Instance.m_CostumeData.Find(find => find.id == _SawonEvent.Parts_Body);

        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, _SawonEvent.Parts_Head);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, _SawonEvent.Parts_Face[FaceKind.Default]);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, _BodyEvent.fileName);

        m_Hp = m_MaxHp;
        Gauge_Init(120);
        Gauge_SetEventCharMode();
    }
        
    public void SetEventState(System.Enum _state)
    {
        m_State = (BaedalState)_state;

        switch (m_State)
        {
            // Once cleared, the Cheat sale test can raise the exit speed (4 when m_SaleSpeed is
            // -1, otherwise that value) or end the move at once. In every case movement resumes.
            case BaedalState.None:
                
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
                break;


            case BaedalState.Act1:
                MoveStop(true);
                SetAnimation("721", true, 0);
                break;

            case BaedalState.OK:
                // Projects a point one unit above the character through the main camera to the
                // screen and back out through the UI camera, so the time-plus effect starts at the
                // character's spot in UI space.
                Vector3 GetTargetWorldPos = UIManager.Instance.UICamera.ScreenToWorldPoint(MainManager.Instance.MainCamera.WorldToScreenPoint(this.transform.position + new Vector3(0, 1.0f, 0)));
                Singleton<PrefabManager>.Instance.Create_TimePlus(GetTargetWorldPos, new Vector3(UIManager.Instance.transform.position.x + 0.1f, -0.55f, 0), 1.0f, 5, false);  
                
                if(m_FingerNotice != null)
                {
                    m_FingerNotice.Finger_Show(false);
                }
                break;
        }
    }

    public void EventState_Update()
    {
        switch (m_State)
        {
            case BaedalState.None:
                break;


            case BaedalState.Act1:

                // Hit and cleared states last as long as their clip; None follows and resumes
                // movement.
                if (m_CurClip_Play == false)
                    SetEventState(BaedalState.None);

                break;

            case BaedalState.OK:

                if (m_CurClip_Play == false)
                    SetEventState(BaedalState.None);

                break;
        }
    }

    /// <summary>
    /// Only unregisters from the sale place; destroying the object is left to EventCharDestroy.
    /// </summary>
    public void EventEnd()
    {
        MainManager.Instance.Current_Saleplace.RemoveSaleEventChar(this);
    }

    public void EventCharDestroy()
    {
        GameObject.Destroy(gameObject);
    }
}
