/*
 * Lays out the office scene. It loads the background from the company's office value and picks
 * desk and chair sprites by rank. It dresses each active office object with the bought item's art,
 * or with the table's unbought default. Desk assignment rebuilds a per-desk usage array from the
 * employees' desk indexes and hands out the first free desk. Event methods spawn effects or
 * visiting characters through PrefabManager; visitors are kept in a list so RemoveOfficeEventChar
 * and OnDisable can destroy them.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Office : MonoBehaviour
{
    public SpriteRenderer m_Background;
    public List<Desk> List_Desk;
    public List<ObjectInfo> List_Object;

    private bool[] Desk_Use;
    List<EventChar> List_OfficeEventChar = new List<EventChar>();

    void Awake()
    {
        // Sized once, giving one usage flag per desk in List_Desk; desk indexes are positions in
        // that list.
        Desk_Use = new bool[List_Desk.Count];
    }

    public void Skin_Set()
    {
        try
        {
            // The skin row is looked up by the company's Office value; if no row matches, Img is
            // null and the catch only logs the error, leaving the old background.
            OfficeData Img = Singleton<TableDataManager>.Instance.m_OfficeData.Find(find => { return find.id == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Office; });
            string path = "Office/Office/" + Img.Img;
            Sprite temp = Resources.Load(path, typeof(Sprite)) as Sprite;
            m_Background.sprite = temp;
        }
        catch
        {
            Debug.LogError("Error : SetSkin()");
        }
    }

    /// <summary>
    /// 해당리스트에 해당하는 rank에 사용되는 책상 스프라이트를 설정한다.
    /// </summary>
    /// <param name="deskindex"></param>
    /// <param name="rank"></param>
    public void Desk_Set(int deskindex, eRank rank)
    {
        string DeskPath;
        string ChairPath;
        //책상이 보여줄 바꾸는데..
        if ((int)rank < 10)
        {
            DeskPath = "Office/Office_Object/Desk/" + "Desk" + '_' + "0" + ((int)rank);
            ChairPath = "Office/Office_Object/Desk/" + "Chair" + '_' + "0" + ((int)rank);
        }
        else
        {
            DeskPath = "Office/Office_Object/Desk/" + "Desk" + '_' + ((int)rank);
            ChairPath = "Office/Office_Object/Desk/" + "Chair" + '_' + ((int)rank);
        }

        Desk RenderObject = List_Desk[deskindex];
        Sprite temp = Resources.Load(DeskPath, typeof(Sprite)) as Sprite;
        RenderObject.SetDesk(temp);
        temp = Resources.Load(ChairPath, typeof(Sprite)) as Sprite;
        RenderObject.SetChair(temp);
    }

    /// <summary>
    /// Returns the index of the first desk that no employee holds, or -1 when all are taken. The
    /// flags are rebuilt from scratch on each call. So a returned desk only counts as taken next
    /// time if its index has been stored in some employee's m_DeskIndex.
    /// </summary>
    public int Desk_Equip_Sawon()
    {
        // 책상 사용여부 초기화
        for (int i = 0; i < Desk_Use.Length; i++)
        {
            Desk_Use[i] = false;
        }

        for (int i = 0; i < Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count; i++)
        {
            // Indexes past the last desk are logged and skipped, so they mark nothing.
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].m_SSIF.m_DeskIndex >= List_Desk.Count)
            {
                Debug.LogError("현재 사무실에 있는 책상수보다 큰 인덱스 값을 가졌다.!!");
                continue;
            }

            // 장착이 되지 않은 책상일경우..
            if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].m_SSIF.m_DeskIndex == -1)
            {
                continue;
            }

            Desk_Use[Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].m_SSIF.m_DeskIndex] = true;
        }

        for (int i = 0; i < Desk_Use.Length; i++)
        {
            // Two employees holding one desk simply set the same flag; the first unflagged slot
            // wins.
            if (Desk_Use[i] == false)
            {
                Desk_Use[i] = true;
                return i;
            }
        }

        return -1;
    }

    public void Object_Set()
    {
        // Null entries are logged and inactive objects are skipped; the rest each get a sprite, a
        // collider sized to it and a creation effect.
        foreach (ObjectInfo _obj in List_Object)
        {
            if (_obj == null)
            {
                Debug.LogError("사무실에 오브젝트리스트에 비어있는 공간이 있다..");
                continue;
            }

            if (!_obj.gameObject.activeSelf)
            {
                continue;
            }

            string spritepath;
            // 구입하지 않았으면 튜블리스트에서 정보를 가져온다.
            Item_Object res = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Object.Find(find => { return find.table.Type == _obj.Type; });

            if (res != null)
            {
                spritepath = "Office/Office_Object/" + res.table.Img;
                _obj.Table = res.table;
            }
            else
            {
                ObjectData Img = Singleton<TableDataManager>.Instance.m_ObjectData.Find(find =>
                {
                    return (find.Type == _obj.Type && find.isBuy == false);
                });

                spritepath = "Office/Office_Object/" + Img.Img;
                _obj.Table = Img;
            }

            var temp = Resources.Load(spritepath, typeof(Sprite)) as Sprite;
            var obj = _obj.GetComponent<SpriteRenderer>();
            obj.sprite = temp;

            // The collider is resized after the sprite is assigned, so its size follows the new
            // image.
            _obj.SetColliderSize();
            _obj.Coroutine_Create_Effect();
        }
    }
    public void Event_Baedal()
    {
        CreateOfficeEventChar(SawonID.Event_Baedal);
    }
    public void CreateOfficeEventChar(SawonID _id)
    {
        // The character is created under this office and tracked, so it can later be removed one
        // by one or all together on disable.
        GameObject Created_Obj = Singleton<PrefabManager>.Instance.Create_EventCharObject(_id, transform);
        EventChar m_EChar = Created_Obj.GetComponent<EventChar>();
        List_OfficeEventChar.Add(m_EChar);
    }
    public void RemoveOfficeEventChar(EventChar _char)
    {
        List_OfficeEventChar.Remove(_char);
        _char.EventCharDestroy();
    }
    public void Event_BlackOut()
    {
        Singleton<PrefabManager>.Instance.Create_BlackOut();
    }
    public void Event_Idea(Sawon _sawon)
    {
        Singleton<PrefabManager>.Instance.Create_Idea(_sawon.transform);
    }
    public void Event_PlanManager(Sawon _sawon)
    {
        StartCoroutine(Coroutine_Planmanager(_sawon));
    }
    /// <summary>
    /// Switches the employee's action AI to the plan-manager condition. The coroutine then ends
    /// after a two-second wait.
    /// </summary>
    public IEnumerator Coroutine_Planmanager(Sawon _sawon)
    {
        _sawon.m_ActionAi.ActionChange_Condition(ActionCallType.Cond_Event_PlanManager);
        yield return new WaitForSeconds(2.0f);
    }
    public void Event_AllNight()
    {
        Singleton<PrefabManager>.Instance.Create_AllNight();
    }
    public void Event_Dating(Sawon _sawon)
    {
        Singleton<PrefabManager>.Instance.Create_Dating(_sawon.transform);
    }

    /// <summary>
    /// Every tracked visitor is destroyed and the list emptied, so no office visitor outlives the
    /// office being disabled.
    /// </summary>
    private void OnDisable()
    {
        foreach (EventChar om in List_OfficeEventChar)
        {
            om.EventCharDestroy();
        }
        List_OfficeEventChar.Clear();
    }
}
