/*
 * Runs one sale place scene. ListQueue is a List limited to first-in, first-out use, and Saleplace
 * keeps the company's employees in one such queue as a sale rotation. Opening the place resets the
 * camera, spawns passersby at staggered delays, fills the rotation and may schedule timed event
 * visitors. Closing it destroys passersby and event characters and returns the count label to the
 * pool. Only the employee at the head of the queue is shown, and each queue change refreshes the
 * count label and the passersby's finger notices.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The insert and reorder members hide List's own with new and throw NotSupportedException. So
/// through a ListQueue reference, items only enter at the tail via Enqueue. A call through a
/// List&lt;T&gt; reference still runs List's methods, because hiding is not overriding. Remove,
/// RemoveAt and Clear stay usable.
/// </summary>
public class ListQueue<T> : List<T>
{
    #region Stop the insert
    public new void Add(T item)
    {
        throw new System.NotSupportedException();
    }
    public new void AddRange(IEnumerable<T> collection)
    {
        throw new System.NotSupportedException();
    }
    public new void Insert(int index, T item)
    {
        throw new System.NotSupportedException();
    }
    public new void InsertRange(int index, IEnumerable<T> collection)
    {
        throw new System.NotSupportedException();
    }
    public new void Reverse()
    {
        throw new System.NotSupportedException();
    }
    public new void Reverse(int index, int count)
    {
        throw new System.NotSupportedException();
    }
    public new void Sort()
    {
        throw new System.NotSupportedException();
    }
    public new void Sort(System.Comparison<T> comparison)
    {
        throw new System.NotSupportedException();
    }
    public new void Sort(IComparer<T> comparer)
    {
        throw new System.NotSupportedException();
    }
    public new void Sort(int index, int count, IComparer<T> comparer)
    {
        throw new System.NotSupportedException();
    }
    #endregion
    public void Enqueue(T item)
    {
        base.Add(item);
    }
    /// <summary>
    /// Removes index 0, shifting every other item down. On an empty queue the indexer throws
    /// ArgumentOutOfRangeException, so callers check Count first.
    /// </summary>
    public T Dequeue()
    {
        T item = base[0];
        base.RemoveAt(0);
        return item;
    }

    /// <summary>
    /// Same empty-queue rule as Dequeue; the head stays in place.
    /// </summary>
    public T Peek()
    {
        return base[0];
    }
}

public class Saleplace : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the first ObjectInfo on this object or its children; Kiosk_Set does nothing
    /// while it is null.
    /// </summary>
    [HideInInspector] public ObjectInfo m_Kiosk;

    [HideInInspector] public Vector3 m_SMPos = Vector3.zero;
    public Vector3 m_SSPos = Vector3.zero;

    public float MoveRange_Y_LineGap = 1.0f;// 손님이 줄 설 간격

    public enum SalePlaceType
    {
        LeftTop,    /// 왼쪽에 위치하면서 위치를 가르킨다.
        RightTop,
        Straight
    }
    public SalePlaceType m_SaleplaceType;

    public enum SawonDirect
    {
        Left,
        Right
    }
    public SawonDirect m_SDrt;

    public float MoveRange_Y_Left = 0f;
    public float MoveRange_Y_Right = 0f;

    private ListQueue<Sawon> Queue_Sawon = new ListQueue<Sawon>();
    private Camera m_Camera;

    [HideInInspector] public List<Passerby> List_Passerby = new List<Passerby>();
    [HideInInspector] public List<Passerby> List_Order = new List<Passerby>();
    [HideInInspector] public List<EventChar> List_SaleEventChar = new List<EventChar>();

    UILabel m_Number_Lable;

    /// <summary>
    /// m_SMPos is one unit down and one unit toward the employee's facing side of m_SSPos. With
    /// m_SSPos (2,3,0) and Left it is (1,2,0); with Right it is (3,2,0).
    /// </summary>
    void Awake()
    {
        m_Kiosk = transform.GetComponentInChildren<ObjectInfo>();
        if (m_SDrt == SawonDirect.Left)
        {
            m_SMPos = m_SSPos + new Vector3(-1f, -1f, 0f);
        }
        else
        {
            m_SMPos = m_SSPos + new Vector3(1f, -1f, 0f);
        }
    }

    /// <summary>
    /// Order matters. The label is created before the rotation is filled, because CntLabel_Set uses
    /// it. Passersby are spawned first, so the finger notices set during enqueueing reach all of
    /// them.
    /// </summary>
    void OnEnable()
    {
        m_Camera = MainManager.Instance.MainCamera;
        m_Camera.transform.position = Vector3.zero;

        SalePlaceSetting();

        CntLabel_Create();
        SaleRotation_AllEnqueue();
        SaleEventChar_Init();
    }

    /// <summary>
    /// The employee queue is not emptied here; SaleRotation_AllEnqueue clears it on the next
    /// enable.
    /// </summary>
    void OnDisable()
    {
        foreach (Passerby passerby in List_Passerby)
        {
            Destroy(passerby.gameObject);
        }
        List_Passerby.Clear();
        List_Order.Clear();

        foreach (EventChar ec_Pool in List_SaleEventChar)
        {
            ec_Pool.EventCharDestroy();
        }
        List_SaleEventChar.Clear();


        CntLabel_Delete();
    }

    /// <summary>
    /// Adds each frame's delta time until ShowTime seconds have passed. It then spawns the visitor
    /// once, shows its notice through OfficeUI and stops.
    /// </summary>
    public IEnumerator EventCoroutine(SawonID EventChar, float ShowTime)
    {
        float m_Event_DeltaTime = 0f;
        // 시간조건, 각각의 연출조건이 만족했을 경우 행동
        while (true)
        {
            m_Event_DeltaTime += Time.deltaTime;
            if (m_Event_DeltaTime >= ShowTime)
            {
                CreateSaleEventChar(EventChar);
                Singleton<OfficeUI>.Instance.ECA.Show(EventChar);
                Debug.Log("이벤트 캐릭터 출현!!");
                break;
            }

            yield return null;
        }
    }

    public void SaleEventChar_Init()
    {
        // Event visitors depend on the number of sale places: with 1 place there is a 30% thief
        // chance and only at ProductLevel 6 or more; with 2 to 7 places there is a 50% roll. Counts
        // of 0 or above 7 spawn nothing.
        switch (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalePlace.Count)
        {
            case 1:
                if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel >= 6)
                {
                    if (Random.Range(0, 10) < 3)
                    {
                        StartCoroutine(EventCoroutine(SawonID.Event_Thief, 5f));
                    }
                }
                break;
            case 2:
                if (Random.Range(0, 10) < 5)
                {
                    // The 50% roll then picks Rich or Thief evenly, so each has a 25% chance per
                    // opening.
                    int result = Random.Range(0, 2);
                    switch (result)
                    {
                        case 0:
                            StartCoroutine(EventCoroutine(SawonID.Event_Rich, 5f));
                            break;
                        case 1:
                            StartCoroutine(EventCoroutine(SawonID.Event_Thief, 5f));
                            break;
                    }
                }
                break;
            case 3:
            case 4:
            case 5:
            case 6:
                if (Random.Range(0, 10) < 5)
                {
                    // Each of the four visitors has a 1 in 8 chance; all appear five seconds after
                    // opening.
                    int result = Random.Range(0, 4);
                    switch (result)
                    {
                        case 0:
                            StartCoroutine(EventCoroutine(SawonID.Event_Rich, 5f));
                            break;
                        case 1:
                            StartCoroutine(EventCoroutine(SawonID.Event_Thief, 5f));
                            break;
                        case 2:
                            StartCoroutine(EventCoroutine(SawonID.Event_Gundal, 5f));
                            break;
                        case 3:
                            StartCoroutine(EventCoroutine(SawonID.Event_Baedal, 5f));
                            break;
                    }
                }
                break;
            case 7:
                if (Random.Range(0, 10) < 5)
                {
                    int result = Random.Range(0, 4);
                    switch (result)
                    {
                        case 0:
                            StartCoroutine(EventCoroutine(SawonID.Event_Rich, 5f));
                            break;
                        case 1:
                            StartCoroutine(EventCoroutine(SawonID.Event_Thief, 5f));
                            break;
                        case 2:
                            StartCoroutine(EventCoroutine(SawonID.Event_Gundal, 5f));
                            break;
                        case 3:
                            StartCoroutine(EventCoroutine(SawonID.Event_Baedal, 5f));
                            break;
                    }
                }

                // Seven places add a second, independent roll that never picks a thief. Its
                // visitor comes after a whole-second delay from 10 to 14, so two visitors can
                // appear in one opening.
                int Distance = Random.Range(10, 15);
                if (Random.Range(0, 10) < 5)
                {
                    int result = Random.Range(0, 3);
                    switch (result)
                    {
                        case 0:
                            StartCoroutine(EventCoroutine(SawonID.Event_Rich, Distance));
                            break;
                        case 1:
                            StartCoroutine(EventCoroutine(SawonID.Event_Gundal, Distance));
                            break;
                        case 2:
                            StartCoroutine(EventCoroutine(SawonID.Event_Baedal, Distance));
                            break;
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Spawns Gundal, Rich or Baedal with equal odds at once, with no delay.
    /// </summary>
    public void EventCharRandom(GameObject obj)
    {
        int Result = UnityEngine.Random.Range(0, 3);
        switch (Result)
        {
            case 0:
                CreateSaleEventChar(SawonID.Event_Gundal);
                break;
            case 1:
                CreateSaleEventChar(SawonID.Event_Rich);
                break;
            case 2:
                CreateSaleEventChar(SawonID.Event_Baedal);
                break;
        }
    }

    void SalePlaceSetting()
    {
        // 테이블 매장수에 비례한 대기 손님 촌
        SellPlace m_SPTable = Singleton<TableDataManager>.Instance.m_SellPlace[Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalePlace.Count - 1];

        int Passerby_Count = m_SPTable.passerby;

        if (Singleton<Cheat>.Instance.m_Passerby_Cnt != -1)
        {
            Passerby_Count = Singleton<Cheat>.Instance.m_Passerby_Cnt;
        }

        // Spawn delays are spread evenly over eight seconds: 4 passersby get 0, 2, 4 and 6
        // seconds. With a count of 0 the loop never runs.
        float DelayTime = 8.0f / Passerby_Count;

        //최대 손님 수까지 손님 생성
        for (int i = 0; i < Passerby_Count; i++)
        {
            CreatePasserby(DelayTime * i);
        }
    }
    void CreatePasserby(float Delaytime)
    {
        GameObject Created_Obj = Singleton<PrefabManager>.Instance.Create_PasserbyObject(PrefebKind.Man_01, transform);

        Passerby temp = Created_Obj.GetComponent<Passerby>();
        temp.SetCreateDelay(Delaytime);
        List_Passerby.Add(temp);
    }

    public void CreateSaleEventChar(SawonID _id)
    {
        // Created under this sale place and tracked, so OnDisable or RemoveSaleEventChar can
        // destroy it.
        GameObject Created_Obj = Singleton<PrefabManager>.Instance.Create_EventCharObject(_id, transform);
        EventChar m_EChar = Created_Obj.GetComponent<EventChar>();
        List_SaleEventChar.Add(m_EChar);
    }

    public void RemoveSaleEventChar(EventChar _char)
    {
        List_SaleEventChar.Remove(_char);
        _char.EventCharDestroy();
    }

    /// <summary>
    /// Puts every passerby, ordering or not, into the SkillStop state.
    /// </summary>
    public void PasserbySkillMoveStop()
    {
        for (int i = 0; i < List_Passerby.Count; i++)
        {
            List_Passerby[i].SetState(Passerby.PasserbyState.SkillStop);
        }
    }

    /// <summary>
    /// Only the head is made visible; the rest stay hidden as set when they came back.
    /// </summary>
    public void SaleRotaion_OneSawonShow()
    {
        if (Queue_Sawon.Count > 0)
        {
            var ms = Queue_Sawon.Peek();
            ms.SawonVisible(true);
        }
    }
    /// <summary>
    /// Rebuilds the queue from every company employee in list order, through the same path as a
    /// returning employee, so each is seated and hidden. Then the head is shown.
    /// </summary>
    public void SaleRotation_AllEnqueue()
    {
        Queue_Sawon.Clear();

        var maws = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon;
        foreach (var ms in maws)
        {
            SaleRotaion_Comback(ms);
        }
        SaleRotaion_OneSawonShow();

        CntLabel_Set(Queue_Sawon.Count);
    }

    /// <summary>
    /// Returns null on an empty queue. Otherwise the head leaves and the next employee is shown;
    /// the count label follows the new size.
    /// </summary>
    public Sawon SaleRotaion_Go()
    {
        Sawon res = null;
        if (Queue_Sawon.Count > 0)
        {
            res = Queue_Sawon.Dequeue();
        }
        SaleRotaion_OneSawonShow();
        CntLabel_Set(Queue_Sawon.Count);

        return res;
    }

    // 오토매지션에 의한 사원 출정
    public void SaleRotaion_AutoGo(Sawon _sawon)
    {
        Queue_Sawon.Remove(_sawon);
        _sawon.SawonVisible(true);
        SaleRotaion_OneSawonShow();
        CntLabel_Set(Queue_Sawon.Count);
    }

    /// <summary>
    /// Joins at the tail, seated and hidden. It is shown only when it becomes the sole member,
    /// because otherwise the head is already visible.
    /// </summary>
    public void SaleRotaion_Comback(Sawon _sawon)
    {
        Queue_Sawon.Enqueue(_sawon);
        _sawon.SetSawonSitPosForSale();
        _sawon.SawonVisible(false);
        if (Queue_Sawon.Count == 1)
        { SaleRotaion_OneSawonShow(); }
        CntLabel_Set(Queue_Sawon.Count);
    }

    public void Passerby_Order_Add(Passerby passerby)
    {
        List_Order.Add(passerby);
    }

    /// <summary>
    /// Returns the most recently added order, or null when none is waiting.
    /// </summary>
    public Passerby Passerby_Order_LastGet()
    {
        if (List_Order.Count > 0)
        {
            return List_Order[List_Order.Count - 1];
        }
        return null;
    }

    public void Passerby_Order_Remove(Passerby passerby)
    {
        if (List_Order.Contains(passerby))
        {
            List_Order.Remove(passerby);
        }
    }

    /// <summary>
    /// Follows the same rule as the office objects: a bought kiosk's art first, else the first
    /// unbought kiosk row. It loads from the sale place folder and starts no effect.
    /// </summary>
    public void Kiosk_Set()
    {
        if (m_Kiosk == null) return;

        string spritepath;
        // 구입하지 않았으면 튜블리스트에서 정보를 가져온다.
        Item_Object res = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Object.Find(find => { return find.table.Type == ObjectType.Kiosk; });

        if (res == null)
        {
            ObjectData Img = Singleton<TableDataManager>.Instance.m_ObjectData.Find(find =>
            {
                return (find.Type == ObjectType.Kiosk && find.isBuy == false);
            });

            spritepath = "Office/Saleplace_Object/" + Img.Img;
            m_Kiosk.Table = Img;
        }
        // 구입했으면 고객오브젝트에서 정보를 가져온다.
        else
        {
            spritepath = "Office/Saleplace_Object/" + res.table.Img;
            m_Kiosk.Table = res.table;
        }

        var temp = Resources.Load(spritepath, typeof(Sprite)) as Sprite;
        var obj = m_Kiosk.GetComponent<SpriteRenderer>();
        obj.sprite = temp;

        m_Kiosk.SetColliderSize();
    }

    /// <summary>
    /// Takes a label from PrefabManager only when none is held, so repeated calls reuse it until
    /// CntLabel_Delete drops it.
    /// </summary>
    public void CntLabel_Create()
    {
        // 대기 사원수 동기화 작업
        if (m_Number_Lable == null)
        {
            GameObject go = Singleton<PrefabManager>.Instance.Create_IdleSawonCnt();
            m_Number_Lable = go.GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// Visibility follows the queue size while the text shows cnt; every caller passes
    /// Queue_Sawon.Count. Finger notices are shown on every passerby while at least one employee
    /// waits. The label must exist, so this runs only after CntLabel_Create.
    /// </summary>
    public void CntLabel_Set(int cnt)
    {
        if (Queue_Sawon.Count == 0)
        {
            m_Number_Lable.gameObject.SetActive(false);
        }
        else
        {
            m_Number_Lable.gameObject.SetActive(true);
            m_Number_Lable.text = cnt.ToString();
        }

        for (int i = 0; i < List_Passerby.Count; i++)
        {
            if (Queue_Sawon.Count == 0)
            {
                List_Passerby[i].FingerNotice_Show(false);
            }
            else
            {
                List_Passerby[i].FingerNotice_Show(true);
            }
        }
    }

    public void CntLabel_Delete()
    {
        if (m_Number_Lable != null)
        {
            // The label goes back to the pool and the reference is dropped, so Create takes one
            // again at the next opening.
            Singleton<ObjectPool>.Instance.Restore(m_Number_Lable.gameObject);
            m_Number_Lable = null;
        }
    }
}
