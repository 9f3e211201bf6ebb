/*
 * Turns the prefab references assigned on this component into live objects for characters, gauges,
 * effects, notices and event overlays. Awake registers most effect and marker prefabs with the
 * shared ObjectPool, each with a preset count. The matching Create_ methods later draw instances
 * from that pool instead of instantiating them. Characters, passers-by, the ad page and the work
 * and sale gauges are made with GameObject.Instantiate instead. Many UI pieces are parented under
 * a UIManager root and handed to MoveFollow so they track a target. Each Create_ method returns
 * its object, except GoldPlus and TimePlus, and Create_Effect's empty cases return null.
 */
using UnityEngine;

public class PrefabManager : Singleton<PrefabManager> {

    /// <summary>
    /// Picked by Create_CharObject: Man_01 maps to Char_M and Woman_01 to Char_F.
    /// </summary>
    public GameObject Char_M;
    public GameObject Char_F;

    /// <summary>
    /// Same Man_01/Woman_01 mapping, used by Create_PasserbyObject.
    /// </summary>
    public GameObject Passerby_M;
    public GameObject Passerby_F;


    /// <summary>
    /// Instantiated directly by Create_AdPage, not pooled.
    /// </summary>
    public GameObject AdPage;

    //이벤트캐릭터
    public GameObject EventBaedal;
    public GameObject EventGundal;
    public GameObject EventChinese;
    public GameObject EventRich;
    public GameObject EventThief;

    //UI
    public GameObject WorkGauge;
    /// <summary>
    /// Both gauges are instantiated fresh in Create_WorkGauge and Create_SaleGauge instead of being
    /// drawn from the pool.
    /// </summary>
    public GameObject SaleGauge;

    //이펙트
    public GameObject Effect_HP;
    public GameObject Effect_Dev_Speed_Plus;
    public GameObject Effect_Dev_Speed_Minus;
    public GameObject Effect_Dev_Score_Plus;
    public GameObject Effect_Dev_Score_Minus;
    public GameObject Effect_Dev_Skill1;
    public GameObject Effect_Dev_Skill2;
    public GameObject Effect_Dev_Skill3;

    public GameObject Effect_Sale_Skill1;
    public GameObject Effect_Sale_Skill2;
    public GameObject Effect_Sale_Skill3;

    /// <summary>
    /// Pooled with three instances in Awake and placed by Create_Object_Arrow at a local offset on
    /// its target.
    /// </summary>
    public GameObject Object_Arrow;
    public GameObject Object_Create;

    public GameObject Click_Effect1;
    public GameObject Click_Effect2;

    //캐릭터 특수행동
    public GameObject CharActionTalk;
    public GameObject CharNotice_Zzz;
    public GameObject CharNotice_Dream;

    //손표시
    public GameObject Finger_Notice;

    //골드증가표시
    public GameObject GoldPlus;

    //코인증가표시
    public GameObject CoinMgr;

    //캐릭터질문표시
    public GameObject CharIndicate;

    //근무자카운트(IDLE)
    public GameObject IdlePasseByCnt;

    //시간증가표시
    public GameObject TimePlus;

    // 이벤트
    public GameObject Event_BlackOut;
    public GameObject Event_Idea;
    public GameObject Event_AllNight;
    public GameObject Event_Dating;

    // 캐릭터 메뉴 Object
    public GameObject CharMenu;


    /// <summary>
    /// Runs at Unity's Awake, so these pools are registered when the component loads and later
    /// Create_ calls can draw from them. The second argument is the count given for each prefab: 7
    /// for repeated effects and markers, 3 for the arrow, and 1 for single overlays, counters and
    /// click effects.
    /// </summary>
    public void Awake()
    {
        Singleton<ObjectPool>.Instance.CreatePool(Effect_HP, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Speed_Plus, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Speed_Minus, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Score_Plus, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Score_Minus, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Skill1, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Skill2, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Dev_Skill3, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Sale_Skill1, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Sale_Skill2, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Effect_Sale_Skill3, 7);

        Singleton<ObjectPool>.Instance.CreatePool(Object_Arrow, 3);

        Singleton<ObjectPool>.Instance.CreatePool(CharActionTalk, 7);
        Singleton<ObjectPool>.Instance.CreatePool(CharNotice_Zzz, 7);
        Singleton<ObjectPool>.Instance.CreatePool(CharNotice_Dream, 7);

        // One pool entry for the idle counter, which Create_IdleSawonCnt positions over the
        // current sale place.
        Singleton<ObjectPool>.Instance.CreatePool(IdlePasseByCnt, 1);

        Singleton<ObjectPool>.Instance.CreatePool(GoldPlus, 7);
        Singleton<ObjectPool>.Instance.CreatePool(CharIndicate, 7);
        Singleton<ObjectPool>.Instance.CreatePool(Finger_Notice, 7);
        Singleton<ObjectPool>.Instance.CreatePool(CoinMgr, 7);
        Singleton<ObjectPool>.Instance.CreatePool(TimePlus, 1);

        Singleton<ObjectPool>.Instance.CreatePool(Click_Effect1, 1);
        Singleton<ObjectPool>.Instance.CreatePool(Click_Effect2, 1);

        Singleton<ObjectPool>.Instance.CreatePool(Event_BlackOut, 1);
        Singleton<ObjectPool>.Instance.CreatePool(Event_Idea, 1);
        Singleton<ObjectPool>.Instance.CreatePool(Event_AllNight, 1);
        Singleton<ObjectPool>.Instance.CreatePool(Event_Dating, 1);
    }


    /// <summary>
    /// Only Man_01 and Woman_01 are mapped; any other kind leaves _go null, and the parent
    /// assignment below throws a NullReferenceException.
    /// </summary>
    public GameObject Create_CharObject(PrefebKind _kind, Transform _parent)
    {
        GameObject _go = null;

        switch(_kind)
        {
            case PrefebKind.Man_01: { _go = GameObject.Instantiate(Char_M); } break;
            case PrefebKind.Woman_01: { _go = GameObject.Instantiate(Char_F); } break;
        }

        // Assigning transform.parent keeps the object's world position, so the new character is
        // not moved to the parent's origin.
        _go.transform.parent = _parent;
        
        return _go;
    }

    /// <summary>
    /// Same switch as Create_CharObject but with the passer-by prefabs; unmatched kinds also throw
    /// at the parent assignment.
    /// </summary>
    public GameObject Create_PasserbyObject(PrefebKind _kind, Transform _parent)
    {
        GameObject _go = null;

        switch (_kind)
        {
            case PrefebKind.Man_01: { _go = GameObject.Instantiate(Passerby_M); } break;
            case PrefebKind.Woman_01: { _go = GameObject.Instantiate(Passerby_F); } break;
        }

        _go.transform.parent = _parent;

        return _go;
    }

    /// <summary>
    /// Only the five Event_ SawonID values have prefabs here; any other id leaves _go null and
    /// throws below. Each prefab carries its character's class, so that GetComponent of EventChar
    /// finds it.
    /// </summary>
    public GameObject Create_EventCharObject(SawonID _kind, Transform _parent)
    {
        GameObject _go = null;

        switch (_kind)
        {
            case SawonID.Event_Baedal: { _go = GameObject.Instantiate(EventBaedal); _go.GetComponent<EventBaedal>(); } break;
            case SawonID.Event_Gundal: { _go = GameObject.Instantiate(EventGundal); _go.GetComponent<EventGundal>(); } break;
            case SawonID.Event_Chinese: { _go = GameObject.Instantiate(EventChinese); _go.GetComponent<EventChinese>(); } break;
            case SawonID.Event_Rich: { _go = GameObject.Instantiate(EventRich); _go.GetComponent<EventRich>(); } break;
            case SawonID.Event_Thief: { _go = GameObject.Instantiate(EventThief); _go.GetComponent<EventThief>(); } break;
        }

        _go.transform.parent = _parent;

        return _go;
    }

    /// <summary>
    /// Makes a fresh, unpooled instance, doubles its scale and centres it on the parent's origin;
    /// each call creates a new object.
    /// </summary>
    public GameObject Create_AdPage(Transform _parent)
    {
        GameObject _go = GameObject.Instantiate(AdPage);
        _go.transform.parent = _parent;
        _go.transform.localScale = new Vector3(2, 2, 2);
        _go.transform.localPosition = Vector3.zero;
        return _go;
    }

    /// <summary>
    /// Builds a new gauge under UIRoot_Work and hands FollowTarget to MoveFollow, passing false for
    /// the flag that Create_FingerNotice calls NguiTarget.
    /// </summary>
    public GameObject Create_WorkGauge(Transform FollowTarget)
    {
        GameObject _go = GameObject.Instantiate(WorkGauge);
        _go.transform.parent = UIManager.Instance.UIRoot_Work;
        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = Vector3.zero;
        _go.GetComponent<MoveFollow>().MoveFollw_Init(FollowTarget, false);
        return _go;
    }

    /// <summary>
    /// Identical to Create_WorkGauge apart from using the SaleGauge prefab.
    /// </summary>
    public GameObject Create_SaleGauge(Transform FollowTarget)
    {
        GameObject _go = GameObject.Instantiate(SaleGauge);
        _go.transform.parent = UIManager.Instance.UIRoot_Work;
        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = Vector3.zero;
        _go.GetComponent<MoveFollow>().MoveFollw_Init(FollowTarget, false);
        return _go;
    }

    /// <summary>
    /// Maps an EffectType to a pooled prefab under parent and starts its EffectManager with
    /// effect_time. None, HP_Recovery, Skill_Dev2 and Skill_Sale3 have empty cases and return null,
    /// so callers must allow a null result. Each Dev_ and Sale_ speed or score pair shares one
    /// prefab; for example, Sale_Speed_Minus uses Effect_Dev_Speed_Minus.
    /// </summary>
    public GameObject Create_Effect(Transform parent, float effect_time, EffectType effect_type)
    {
        GameObject _go = null;

        switch(effect_type)
        {
            case EffectType.None:
                {

                } break;
            case EffectType.HP_Recovery:
                {

                } break;
            // These speed and score cases set only the local position, not the scale.
            case EffectType.Dev_Speed_Plus:
            case EffectType.Sale_Speed_Plus:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Dev_Speed_Plus, parent);
                    _go.transform.localPosition = Vector3.zero;
                    _go.GetComponent<EffectManager>().Init(effect_time);
                } break;
            case EffectType.Dev_Speed_Minus:
            case EffectType.Sale_Speed_Minus:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Dev_Speed_Minus, parent);
                    _go.transform.localPosition = Vector3.zero;
                    _go.GetComponent<EffectManager>().Init(effect_time);
                } break;
            case EffectType.Dev_Score_Plus:
            case EffectType.Sale_Score_Plus:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Dev_Score_Plus, parent);
                    _go.transform.localPosition = Vector3.zero;
                    _go.GetComponent<EffectManager>().Init(effect_time);
                } break;
            case EffectType.Dev_Score_Minus:
            case EffectType.Sale_Score_Minus:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Dev_Score_Minus, parent);
                    _go.transform.localPosition = Vector3.zero;
                    _go.GetComponent<EffectManager>().Init(effect_time);
                } break;

            // Skill effects are scaled down (0.6 here, 0.7 for Skill_Dev3, 0.8 for Skill_Sale1)
            // and moved -0.1 on local x; Skill_Sale2 sets only a zero position.
            case EffectType.Skill_Dev1:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Dev_Skill1, parent);
                    _go.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    _go.transform.localPosition = new Vector3(-0.1f, 0, 0);
                    _go.GetComponent<EffectManager>().Init(effect_time);

                } break;
            case EffectType.Skill_Dev2:
                {

                } break;
            case EffectType.Skill_Dev3:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Dev_Skill3, parent);
                    _go.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    _go.transform.localPosition = new Vector3(-0.1f, 0, 0);
                    _go.GetComponent<EffectManager>().Init(effect_time);

                } break;
            case EffectType.Skill_Sale1:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Sale_Skill1, parent);
                    _go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    _go.transform.localPosition = new Vector3(-0.1f, 0, 0);
                    _go.GetComponent<EffectManager>().Init(effect_time);
                } break;
            case EffectType.Skill_Sale2:
                {
                    _go = Singleton<ObjectPool>.Instance.GetObject(Effect_Sale_Skill2, parent);
                    _go.transform.localPosition = Vector3.zero;
                    _go.GetComponent<EffectManager>().Init(effect_time);
                } break;
            case EffectType.Skill_Sale3:
                {

                } break;
        }

        return _go;
    }

    /// <summary>
    /// Draws an arrow from the pool, parents it to Target at unit scale and places it at localpos
    /// in Target's space.
    /// </summary>
    public GameObject Create_Object_Arrow(Transform Target, Vector3 localpos)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Object_Arrow , Target);
        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = localpos;

        return _go;
    }

    /// <summary>
    /// Same placement as Create_Object_Arrow, using the Object_Create prefab.
    /// </summary>
    public GameObject Create_Object_Create(Transform Target, Vector3 localpos)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Object_Create, Target);
        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = localpos;

        return _go;
    }

    /// <summary>
    /// Places the pooled click effect at the parent's origin; its duration argument is fixed at -1
    /// rather than taken from a caller.
    /// </summary>
    public GameObject Create_ClickEffect1(Transform Parent)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Click_Effect1, Parent);
        _go.transform.localPosition = Vector3.zero;

        _go.GetComponent<EffectManager>().Init(-1);

        return _go;
    }

    /// <summary>
    /// Same as Create_ClickEffect1 but with the second click prefab.
    /// </summary>
    public GameObject Create_ClickEffect2(Transform Parent)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Click_Effect2, Parent);
        _go.transform.localPosition = Vector3.zero;

        _go.GetComponent<EffectManager>().Init(-1);

        return _go;
    }

    /// <summary>
    /// Draws a speech bubble under UIRoot_Action, attaches it to FollwTarget through MoveFollow,
    /// then writes Talk via ActionTalk.SetTalk.
    /// </summary>
    public GameObject Create_ActionTalk(Transform FollwTarget, string Talk)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(CharActionTalk, UIManager.Instance.UIRoot_Action);
        _go.transform.localScale = Vector3.one;

       _go.GetComponent<MoveFollow>().MoveFollw_Init(FollwTarget,false);
       _go.GetComponent<ActionTalk>().SetTalk(Talk);
        return _go;
    }

    /// <summary>
    /// Only ZZZ and DREAM are mapped; any other ActionNoticeType leaves _go null and the scale line
    /// throws. The chosen marker follows FollwTarget under UIRoot_Action.
    /// </summary>
    public GameObject Create_Noitce(Transform FollwTarget, ActionNoticeType kind)
    {
        GameObject _go = null;

        switch(kind)
        {
            case ActionNoticeType.ZZZ: { _go = Singleton<ObjectPool>.Instance.GetObject(CharNotice_Zzz, UIManager.Instance.UIRoot_Action); } break;
            case ActionNoticeType.DREAM: { _go = Singleton<ObjectPool>.Instance.GetObject(CharNotice_Dream, UIManager.Instance.UIRoot_Action); } break;
        }
        _go.transform.localScale = Vector3.one;

        _go.GetComponent<MoveFollow>().MoveFollw_Init(FollwTarget,false);

        return _go;
    }

    /// <summary>
    /// Returns the single pooled idle counter, placed over the current sale place.
    /// </summary>
    public GameObject Create_IdleSawonCnt()
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(IdlePasseByCnt, UIManager.Instance.UIRoot_Work);

        _go.transform.localScale = Vector3.one;

        // For m_SSPos (3,0,5) the point projected is (3,2,5), two units higher in world y.
        Vector3 _target = MainManager.Instance.Current_Saleplace.m_SSPos + new Vector3(0, 2, 0);
        // Converts world to screen through MainCamera, then screen to world through UICamera, so
        // the counter lands at that spot on the UI layer; this sets world position, not local.
        _go.transform.position = UIManager.Instance.UICamera.ScreenToWorldPoint(MainManager.Instance.MainCamera.WorldToScreenPoint(_target));
        return _go;
    }

    /// <summary>
    /// Parents the coin to the MainUI money icon and sets its world position to _startPos.
    /// GoldPlusMove then gets start, end, speed and _str to move it. Nothing is returned.
    /// </summary>
    public void Create_GoldPlus(Vector3 _startPos, Vector3 _endPos , float _speed, int _str)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(GoldPlus, Singleton<MainUI>.Instance.go_MoneyIcon.transform);

        _go.transform.localScale = Vector3.one;
        _go.transform.position = _startPos;
        _go.GetComponent<GoldPlusMove>().GolPlusMove_Init(_startPos, _endPos, _speed, _str);
    }

    /// <summary>
    /// Draws a label under UIRoot_Effect, lets IndicateText take Target and Type, then sets the
    /// NGUI UILabel text to Text.
    /// </summary>
    public GameObject Create_IndicateText(Transform Target, string Text, IndicateTextType Type)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(CharIndicate, UIManager.Instance.UIRoot_Effect);

        _go.transform.localScale = Vector3.one;
        _go.GetComponent<IndicateText>().IndicateText_Init(Target,Type);
        _go.GetComponent<UILabel>().text = Text;

        return _go;
    }

    /// <summary>
    /// NguiTarget goes to MoveFollow, and EventChar, false by default, goes to Finger.Finger_Init;
    /// the finger is drawn under UIRoot_Effect.
    /// </summary>
    public GameObject Create_FingerNotice(Transform FollowTarget, bool NguiTarget , bool EventChar = false)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Finger_Notice, UIManager.Instance.UIRoot_Effect);

        _go.transform.localScale = Vector3.one;
        _go.GetComponent<MoveFollow>().MoveFollw_Init(FollowTarget, NguiTarget);
        _go.GetComponent<Finger>().Finger_Init(EventChar);

        return _go;
    }

    /// <summary>
    /// Hands cnt, gaptime and startpos to CoinManager under UIRoot_Effect and returns the pooled
    /// manager object.
    /// </summary>
    public GameObject Create_CoinMgr(int cnt, float gaptime, Vector3 startpos)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(CoinMgr, UIManager.Instance.UIRoot_Effect);

        _go.transform.localScale = Vector3.one;
        _go.GetComponent<CoinManager>().CoinManager_Init(cnt, gaptime, startpos);

        return _go;
    }

    /// <summary>
    /// Works like Create_GoldPlus but is parented under UIRoot_Effect and passes _value and
    /// _isDevTime to TimePlusMove; nothing is returned.
    /// </summary>
    public void Create_TimePlus(Vector3 _startPos, Vector3 _endPos, float _speed, int _value,bool _isDevTime)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(TimePlus, UIManager.Instance.UIRoot_Effect);

        _go.transform.localScale = Vector3.one;
        _go.transform.position = _startPos;
        _go.GetComponent<TimePlusMove>().TimePlusMove_Init(_startPos, _endPos, _speed, _value, _isDevTime);
    }

    // 이벤트 생성
    public GameObject Create_BlackOut()
    {
        // The blackout overlay is centred at the UIRoot_Event origin at unit scale and, unlike
        // Create_Idea and Create_Dating, is not attached to any target.
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Event_BlackOut, UIManager.Instance.UIRoot_Event);

        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = Vector3.zero;

        return _go;
    }

    /// <summary>
    /// Centres the idea overlay under UIRoot_Event, then MoveFollow ties it to _target.
    /// </summary>
    public GameObject Create_Idea(Transform _target)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Event_Idea, UIManager.Instance.UIRoot_Event);

        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = Vector3.zero;
        _go.GetComponent<MoveFollow>().MoveFollw_Init(_target,false);

        return _go;
    }

    /// <summary>
    /// Same placement as Create_BlackOut, with the all-night overlay.
    /// </summary>
    public GameObject Create_AllNight()
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Event_AllNight, UIManager.Instance.UIRoot_Event);

        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = Vector3.zero;

        return _go;
    }

    /// <summary>
    /// Same as Create_Idea but with the dating overlay following _target.
    /// </summary>
    public GameObject Create_Dating(Transform _target)
    {
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(Event_Dating, UIManager.Instance.UIRoot_Event);

        _go.transform.localScale = Vector3.one;
        _go.transform.localPosition = Vector3.zero;
        _go.GetComponent<MoveFollow>().MoveFollw_Init(_target,false);

        return _go;
    }


    // 캐릭터 메뉴 생성
    public GameObject Create_CharMenu(Transform FollwTarget)
    {
        // The character menu goes under Root_Notice rather than an effect root, at unit scale, and
        // follows FollwTarget.
        GameObject _go = Singleton<ObjectPool>.Instance.GetObject(CharMenu, UIManager.Instance.Root_Notice);
        _go.transform.localScale = Vector3.one;

        _go.GetComponent<MoveFollow>().MoveFollw_Init(FollwTarget, false);

        return _go;
    }
}
