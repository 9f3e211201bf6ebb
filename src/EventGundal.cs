/*
 * Tap event character whose clearing acts on the passersby. After StartMove shows its gauge, each
 * tap costs one of 20 HP and plays a hit clip, and the last tap starts a five-second effect.
 * During the effect it stops, shows a speech bubble, and every frame shakes and updates the gauge
 * of each passerby not yet marked OK. When time runs out, the bubble goes back to the object pool
 * and the passersby stop shaking. Those without a Sawon hide their gauge, and movement resumes
 * once the clip finishes.
 */
using UnityEngine;

public class EventGundal : SaleActor, EventChar
{
    private int m_MaxHp = 20;
    private int m_Hp;

    private GameObject m_TalkObject;

    public const SawonID m_Gundal = SawonID.Event_Gundal;

    public Animator m_TouchEffect_Anim;
    public bool m_isOK;
    
    public enum GundalState
    {
        None,
        Act1,
        Effect_Apply,
        Effect_End
    }

    public GundalState m_State;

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
    /// Sets the walking speed to 1 and reveals the gauge, so taps start counting from here.
    /// </summary>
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
    /// Taps pass a null Sawon, which is never read, and count only while the gauge is visible.
    /// Reaching zero does not set m_isOK here; the effect states take over instead.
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
                Gauge_SetVisible(false);
                SetEventState(GundalState.Effect_Apply);
            }
            else
            {
                if (m_State != GundalState.Act1)
                {
                    SetEventState(GundalState.Act1);
                }
            }   
        }

    }

    public void EventChar_Init()
    {
        SawonData _SawonEvent = Singleton<TableDataManager>.Instance.m_SawonData.Find(find => find.id == SawonID.Event_Gundal);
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
        m_State = (GundalState)_state;

        switch (m_State)
        {
            case GundalState.None:
                MoveStop(false);
                break;


            case GundalState.Act1:
                MoveStop(true);
                SetAnimation("721", true, 0);
                break;

            case GundalState.Effect_Apply:
                MoveStop(true);
                SetAnimation("730", true, 0);
                SetAnimationSpeed("730", 1.0f);

                // Keeps the bubble so ActionTalkRestore can return it to the pool later.
                m_TalkObject = Singleton<PrefabManager>.Instance.Create_ActionTalk(transform, Singleton<TableDataManager>.Instance.GetLocalizeText(479));

                var GetPasserbies = MainManager.Instance.Current_Saleplace.List_Passerby;

                for (int i = 0; i < GetPasserbies.Count; i++)
                {
                    // Puts one recovery label over each passerby present now. Passersby arriving
                    // later still get the effect in EventState_Update but no label.
                    Singleton<PrefabManager>.Instance.Create_IndicateText(GetPasserbies[i].transform, Singleton<TableDataManager>.Instance.GetLocalizeText(480), IndicateTextType.HP_Recovery);
                }

                if(m_FingerNotice != null)
                {                                       
                    m_FingerNotice.Finger_Show(false);
                }
                break;

            case GundalState.Effect_End:

                var Passerby = MainManager.Instance.Current_Saleplace.List_Passerby;
                               
                for (int i = 0; i < Passerby.Count; i++)
                {
                    Passerby[i].Event_Effect_Vibration(false);

                    // Passersby with a Sawon assigned keep their gauge visible.
                    if (Passerby[i].m_Sawon == null)
                    {
                        Passerby[i].Gauge_SetVisible(false);
                    }
                }

                // The Cheat sale test is applied when the effect ends, raising the speed (4 when
                // m_SaleSpeed is -1) or ending the move.
                if(Singleton<Cheat>.Instance.m_SaleTest == Cheat.SaleTest.Run)
                {
                    m_Speed = (Singleton<Cheat>.Instance.m_SaleSpeed == -1.0f ? 4.0f : Singleton<Cheat>.Instance.m_SaleSpeed);    
                }
                else if(Singleton<Cheat>.Instance.m_SaleTest == Cheat.SaleTest.Destroy)
                {
                    forcibly_MoveEnd();
                }               

                MoveStop(false);
                break;
        }
    }

    /// <summary>
    /// Clears the reference after returning the bubble, so a second call does nothing.
    /// </summary>
    public void ActionTalkRestore()
    {
        if(m_TalkObject != null)
        {
            Singleton<ObjectPool>.Instance.Restore(m_TalkObject);
            m_TalkObject = null;
        }        
    }

    /// <summary>
    /// Seconds spent in Effect_Apply, summed across frames in EventState_Update.
    /// </summary>
    float deltatime;
    public void EventState_Update()
    {
        switch (m_State)
        {
            case GundalState.None:
                break;


            case GundalState.Act1:

                if (m_CurClip_Play == false)
                    SetEventState(GundalState.None);

                break;

            case GundalState.Effect_Apply:
                
                deltatime += Time.deltaTime;                
                
                // Example: at 60 frames per second the effect runs about 300 frames, and each
                // frame updates every passerby's event gauge.
                if(deltatime > 5.0f)
                {
                    ActionTalkRestore();
                    SetEventState(GundalState.Effect_End);
                }
                else
                {
                    var Passerby = MainManager.Instance.Current_Saleplace.List_Passerby;

                    for (int i = 0; i < Passerby.Count; i++)
                    {
                        // Passersby already marked OK are left alone, so they are not shaken or
                        // updated again.
                        if (Passerby[i].m_isOK == false)
                        {
                            Passerby[i].Event_Effect_Vibration(true);
                            Passerby[i].Gauge_SetVisible(true);
                            Passerby[i].Gauge_Update_Event();
                        }                       
                    }
                }                               
                break;

            case GundalState.Effect_End:
                
                // Returns to None, and so to movement, once the current clip has finished.
                if (m_CurClip_Play == false)
                    SetEventState(GundalState.None);

                break;
        }
    }

    public void EventEnd()
    {
        MainManager.Instance.Current_Saleplace.RemoveSaleEventChar(this);
    }

    /// <summary>
    /// Returns any bubble still out to the pool before destroying this object.
    /// </summary>
    public void EventCharDestroy()
    {
        ActionTalkRestore();

        GameObject.Destroy(gameObject);
    }
}
