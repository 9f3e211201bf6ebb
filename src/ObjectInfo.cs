/*
 * Makes an office object glow from time to time to invite a tap. A tap while it glows applies the
 * bonuses in its ObjectData to every employee in the player's company. StartCoroutine_ObjectAction
 * rolls how many glows this round gets, from zero to two. Update_ObjectAction then schedules one
 * glow at a random delay within the remaining plan or selling time. OutlineEffect blinks the
 * outline under an arrow marker. When the glow ends, by a tap or by timing out, it calls
 * Update_ObjectAction to schedule the next one. A static list of ObjectTypes, shared by all
 * instances, flags types that should show a one-off creation marker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectInfo : MonoBehaviour 
{
    //이 오브젝트의 타입
    public ObjectType Type;
    //버프 테이블 담는 이유 실시간 테이블에 바뀐 체력을 반영하기위함
    public ObjectData Table;
    //오브젝트 간의 위치 보정상 Y 값
    public float Delta;
    //이펙트 중인지
    public bool IsOutline;

    public SpriteRenderer m_Sr;
    public BoxCollider2D m_Col;
    public AutoInfo m_AutoObject;


    public SpriteOutline m_Outline;

    //이펙트의 횟 수 
    enum EffectState
    {
        Zero,
        One,
        Two,
    }
    /// <summary>
    /// The rolled glow count for the current round; StartCoroutine_ObjectAction overwrites this
    /// before it is read.
    /// </summary>
    private EffectState m_EffectState = EffectState.One;

    /// <summary>
    /// Glows still to be scheduled; it is decremented when a glow is scheduled, not when it plays.
    /// </summary>
    private int m_EffectCnt;

    private GameObject m_Arrow;
    private GameObject m_Create;

    /// <summary>
    /// The exclusive upper bound for the random delay, which Coroutine_ObjectAction passes to
    /// WaitForSeconds.
    /// </summary>
    private int Possible_time;
    /// <summary>
    /// Counts blink cycles that passed while the game was not paused; it is reset at the start of
    /// each glow.
    /// </summary>
    private int timecheck;
    //오브젝트의 이펙트가 재생 될 타입 1순위는 회사물건 이니까
    static List<ObjectType> m_List_ChangeObj = new List<ObjectType>();
    /// <summary>
    /// The list is static, so a flag added here is seen by every ObjectInfo. A type added twice
    /// lets two create markers play, because each consume removes only one entry.
    /// </summary>
    public static void SetChangeObjectEffect(ObjectType _type)
    {
        m_List_ChangeObj.Add(_type);
    }

    void Awake()
    {
        // Cached here because SetColliderSize and Outline_Create_Effect read them, possibly before
        // Start runs.
        m_Sr = GetComponent<SpriteRenderer>();
        m_Col = GetComponent<BoxCollider2D>();
    }

    void Start()
    {
        m_Outline = GetComponent<SpriteOutline>();
        if (m_Outline==null)
        {
            Debug.LogError("SpriteOutline컴포넌트가 없다. 추가로 메테리얼도 확인하자!!");
        } 

        // Plain assignment, so this replaces any onClick handler already set on this object's
        // listener.
        UIEventListener.Get(gameObject).onClick = onClick;
    }

    public void SetColliderSize()
    {
        // Copies the sprite's local bounds into the collider, so the tap area matches the sprite;
        // call it again after the sprite changes.
        Bounds _size = m_Sr.sprite.bounds;

        m_Col.offset = _size.center;
        m_Col.size = _size.size;
    }
    public void StartCoroutine_ObjectAction()
    {
        //왜인진 모르겠지만 비활성화일경우 다 시작안하도록 
        if (!gameObject.activeSelf)
        {
            // An inactive object rolls nothing and keeps its previous m_EffectCnt.
            return;
        }

        //물 정수기 종류 별로 횟수가 다르기떄문에/ 화분은 2가지 형태임으로
        m_EffectState = (EffectState)Random.Range(0, 3);
        if (Type == ObjectType.Pot)
        {
            m_EffectState = (EffectState)Random.Range(0, 2); 
        }
        if (Type == ObjectType.Water)
        {
            if (Random.Range(0, 3) == 2)
            {
                m_EffectState = EffectState.One;
            }
            else
            {
                m_EffectState = EffectState.Zero;
            }
        }

        switch (m_EffectState)
        {
            case EffectState.Zero:
                m_EffectCnt = 0;
                break;
            case EffectState.One:
                m_EffectCnt = 1;
                break;
            case EffectState.Two:
                m_EffectCnt = 2;
                break;
        }

        // Schedules the first glow right away; each later glow is scheduled from the end of
        // OutlineEffect.
        Update_ObjectAction();
    }

    public void Update_ObjectAction()
    {
        // At zero nothing is scheduled, and this object's chain of glows stops until the next
        // roll.
        if (m_EffectCnt > 0)
        {
            CompanyManager.CompanyInfo _PlayerCompany = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            Possible_time = 0;
            //플래닝 때는 플래닝의 시간으로 나머지 시간 계산 /이외에는 생산중의 시간으로
            if (_PlayerCompany.productStep == ProductStep.Plan_Planing)
            {
                // For example, PlanEndTime 100, PlanTime 40 and two glows left give 60 / 2 - 5 =
                // 25, so the delay is picked from 0 to 24.
                Possible_time = (_PlayerCompany.PlanEndTime - _PlayerCompany.PlanTime) / m_EffectCnt - 5;
            }
            else
            {
                Possible_time = (_PlayerCompany.SellEndTime - _PlayerCompany.SellingTime) / m_EffectCnt - 5;
            }

            //다음 시간 계산이 안될경우는 이펙트 재생안함
            if (Possible_time > 0)
            {
                // Because of the 5 subtracted above, the latest possible glow still starts 5 units
                // before the end of the remaining time.
                StartCoroutine(Coroutine_ObjectAction(Random.Range(0, Possible_time)));
            }
            else
            {
                Debug.LogError("엥 남은 시간이 부족하다고 먼가 잘못됐다!!!!");
            }

            // This runs even when nothing was scheduled, and in that case no coroutine exists to
            // call this method again.
            --m_EffectCnt;
        }
    }

    public IEnumerator Coroutine_ObjectAction(int _time)
    {
        yield return new WaitForSeconds(_time);

        // Runs as a separate coroutine, so StopAllCoroutines in EndOutlineEffect stops both a
        // pending delay and a running glow.
        StartCoroutine(OutlineEffect());
        yield return null;
    }

    //아웃라인 이펙트가 나타난다.
    public IEnumerator OutlineEffect()
    {
        IsOutline = true;
        m_Arrow = Singleton<PrefabManager>.Instance.Create_Object_Arrow(transform, new Vector3(0, 2.5F, 0));
        m_Outline.SetOutlineOnOff(true);
        m_Outline.SetOutlineColor(Color.red);
        timecheck = 0;
        while (true)
        {
            // Each loop is one blink: outline size 3 for half a second, then 0 for half a second.
            m_Outline.SetOutlineSize(3);
            yield return new WaitForSeconds(0.5f);

            // A tap sets IsOutline to false through EndOutlineEffect(false), which ends the loop
            // at its next check.
            if (!IsOutline)
            {
                break;
            }

            //씬팝업 떠있을 경우는 업 x
            if (!MainManager.InGamePause)
            {
                timecheck++;
            }

            // Without a pause, timecheck reaches 5 at about 0.5 + 4 × 1.0 = 4.5 seconds after the
            // glow starts, and the glow then ends untapped.
            if (timecheck >= 5)
            {
                EndOutlineEffect(false);
                break;
            }
           
            m_Outline.SetOutlineSize(0);
            yield return new WaitForSeconds(0.5f);
        }
        // Reached both after a tap and after a timeout, so each glow, missed or not, uses up one
        // scheduled count before the next is scheduled.
        Update_ObjectAction();
        yield return null;
    }

    //이펙트 끄자 인자가 참이면 코루틴도 멈추자
    public void EndOutlineEffect(bool OutSideExit = false)
    {
        if (OutSideExit)
        {
            // This also cancels pending glow delays and the created marker coroutine on this item,
            // so its marker goes back to the pool here.
            StopAllCoroutines();
            if (m_Create != null)
            {
                Singleton<ObjectPool>.Instance.Restore(m_Create);
                m_Create = null;
            }
        }
        // Clearing IsOutline here stops a running OutlineEffect loop, and it also makes later taps
        // do nothing.
        IsOutline = false;
        m_Outline.SetOutlineOnOff(false);
        if (m_Arrow != null)
        {
            Singleton<ObjectPool>.Instance.Restore(m_Arrow);
        }
    }

    public void onClick(GameObject obj)
    {
        ObjectAction();   
    }

    
    public void ObjectAction()
    {
        //지금 상태가 아웃라인일때만 사용해짐
        if (IsOutline)
        {
            // The glow is cleared before the bonuses are applied, so a second tap before the loop
            // exits cannot apply them twice.
            EndOutlineEffect(false);
            Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp2, false);


            ObjectActionAblility(Table);      
        }
    }

    /// <summary>
    /// Each stat field above zero is handled on its own, so one object can grant several bonuses at
    /// once. Each shows a floating text at the object and applies the bonus to every Sawon in the
    /// player's company.
    /// </summary>
    public void ObjectActionAblility(ObjectData _data)
    {
        //상품기획 경험치
        if (_data.Obj_Plan > 0)
        {
            string _plus_text = "+" + Singleton<TableDataManager>.Instance.GetLocalizeText(29) + _data.Obj_Plan;
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                                                                  _plus_text,
                                                                  IndicateTextType.Speed_Plus);
            foreach (Sawon it in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
            {
                it.Buff_DevSpeed_Apply(_plus_text,
                                       _data.Obj_Plan,
                                       6,
                                       BuffState.ObjectAction,
                                       IndicateTextType.Speed_Plus,
                                       EffectType.Dev_Speed_Plus);
            }
        }
        //상품생산 경험치
        if (_data.Obj_Produce > 0)
        {
            string _plus_text = "+" + Singleton<TableDataManager>.Instance.GetLocalizeText(31) + _data.Obj_Produce;
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                                                                  _plus_text,
                                                                  IndicateTextType.Score_Plus);
            foreach (Sawon it in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
            {
                it.Buff_DevScore_Apply(_plus_text,
                                       _data.Obj_Produce,
                                       6,
                                       BuffState.ObjectAction,
                                       IndicateTextType.Score_Plus,
                                       EffectType.Dev_Score_Plus);
            }
        }
        //홍보 경험치
        if (_data.Obj_Social > 0)
        {
            string _plus_text = "+" + Singleton<TableDataManager>.Instance.GetLocalizeText(32) + _data.Obj_Social;
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                                                                  _plus_text,
                                                                  IndicateTextType.Speed_Plus);
            foreach (Sawon it in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
            {
                it.Buff_SaleSpeed_Apply(_plus_text,
                                       _data.Obj_Social,
                                       4,
                                       BuffState.ObjectAction,
                                       IndicateTextType.Speed_Plus,
                                       EffectType.Sale_Speed_Plus);
            }
        }
        //판매 경험치
        if (_data.Obj_Sale > 0)
        {
            string _plus_text = "+" + Singleton<TableDataManager>.Instance.GetLocalizeText(223) + _data.Obj_Sale;
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                                                                  _plus_text,
                                                                  IndicateTextType.Score_Plus);
            foreach (Sawon it in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
            {
                it.Buff_SaleScore_Apply(_plus_text,
                                       _data.Obj_Sale,
                                       4,
                                       BuffState.ObjectAction,
                                       IndicateTextType.Score_Plus,
                                       EffectType.Sale_Score_Plus);
            }
        }
        //절약됏음
        if (_data.Obj_Time > 0)
        {
            // Moves a point one unit above the object from main-camera world space, through screen
            // space, into UI-camera world space, so the time effect starts over the object on the
            // UI layer.
            Vector3 _target = UIManager.Instance.UICamera.ScreenToWorldPoint(
                         MainManager.Instance.MainCamera.WorldToScreenPoint(transform.position + new Vector3(0, 1, 0)));
            Singleton<PrefabManager>.Instance
                                    .Create_TimePlus(_target,
                                                     new Vector3(UIManager.Instance.transform.position.x+0.1f, -0.55f,0),
                                                     1,
                                                     _data.Obj_Time,
                                                     true);
        }
        //체력회복
        if (_data.Obj_Hp > 0)
        {
            string _plus_text = "+" + Singleton<TableDataManager>.Instance.GetLocalizeText(362) + _data.Obj_Hp.ToString();
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                                                                  _plus_text,
                                                                  IndicateTextType.HP_Recovery);
            foreach (Sawon it in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
            {
                it.Buff_Stamina_Apply(_plus_text,
                                      _data.Obj_Hp,
                                      IndicateTextType.HP_Recovery);
            }
        }

        //5만 =>5천  업적테이블 50000 이 5000으로 10을 나눠서 로드
        //업적이 퍼센트 증가분이 생산게이지 100% 채우기
        if (_data.Obj_PerScore > 0)
        {
            // The text shows Obj_PerScore divided by 10, while Buff_Gauge_Full gets the undivided
            // value; for example, 50 is shown as 5.
            string _plus_text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(374), 
                                              (_data.Obj_PerScore / 10).ToString());
            Singleton<PrefabManager>.Instance.Create_IndicateText(transform,
                                                                  _plus_text,
                                                                  IndicateTextType.Score_Plus);
            foreach (Sawon it in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
            {
                it.Buff_Gauge_Full(_plus_text,
                                    _data.Obj_PerScore);
            }
        }
    }

    public void Coroutine_Create_Effect()
    {
        // Only the first object of a flagged type to call this plays the marker, because it
        // removes the flag.
        if (m_List_ChangeObj.Contains(Type))
        {
            StartCoroutine(Outline_Create_Effect());
            m_List_ChangeObj.Remove(Type);
        }
    }

    public IEnumerator Outline_Create_Effect()
    {
        // Stops a second marker from being created while one is still showing.
        if (m_Create != null)
        {
            yield break;
        }
        // Puts the marker half the sprite's height above the object's origin.
        float hight = m_Sr.sprite.bounds.size.y / 2;
        m_Create = Singleton<PrefabManager>.Instance.Create_Object_Create(transform, new Vector3(0, hight, 0));
        // Waits out any pause before the 3-second display starts, so the marker is not missed
        // behind a popup.
        while (true)
        {
            if (!MainManager.InGamePause)
            {
                break;
            }
            yield return null;
        }
        yield return new WaitForSeconds(3.0f);
        Singleton<ObjectPool>.Instance.Restore(m_Create);
        // Clearing the field lets a later call create a new marker, and keeps
        // EndOutlineEffect(true) from restoring the same marker twice.
        m_Create = null;
        yield return null;
    }
}
