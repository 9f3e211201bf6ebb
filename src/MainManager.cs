using UnityEngine;

/// <summary>
/// The root of the main scene: the office with the hired staff at their desks, the sale place, and
/// the main screen. It switches the office and the sale place as the product goes through its steps.
/// </summary>
public class MainManager : Singleton<MainManager>
{
    public static bool InGamePause;

    public Camera MainCamera;
    public Office Current_Office;
    // Hidden until a product sells; made in Awake so that it does not start open.
    [System.NonSerialized] public Saleplace Current_Saleplace;

    public BackButtonManager BackButton;

    // 기획 중 오브젝트 이펙트 진행 여부
    private bool m_isObjectAction = false;

    void Awake()
    {
        GameObject saleplace = new GameObject("Saleplace");
        saleplace.SetActive(false);
        saleplace.transform.SetParent(transform, false);
        Current_Saleplace = saleplace.AddComponent<Saleplace>();
    }

    void Start()
    {
        CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        BackButtonManager.Instance.SetCurrentScene(SceneState.InGame);

        SetOffice(info.Office);
        // The office background is dragged to move the camera.
        Current_Office.GetComponent<MapMoveController>().m_MainCamera = MainCamera;

        // 출근한 사원 배치
        foreach (SSIF data in info.List_SawonInfo)
        {
            if (data.m_isEquip)
            {
                EquipSawon(data);
            }
        }

        Singleton<CompanyManager>.Instance.LoadMaterialValue();
        info.LoadAutoData();

        Singleton<MainUI>.Instance.Init();

        Singleton<PopupManager>.Instance.pop_LoadingPopup2.Hide();
    }

    /// <summary>
    /// The office of that grade: its look, the staff it holds, and the objects that its grade has
    /// room for.
    /// </summary>
    public void SetOffice(eOffice _office)
    {
        OfficeData data = Singleton<TableDataManager>.Instance.m_OfficeData.Find(r => r.id == _office);
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MaxSawon = data.sawonCount;

        Current_Office.Skin_Set();

        int officeGrade = Singleton<CompanyManager>.Instance.GetOfficeGrade();
        foreach (ObjectInfo obj in Current_Office.List_Object)
        {
            ObjectData objData = Singleton<TableDataManager>.Instance.m_ObjectData.Find(r => r.Type == obj.Type && r.isBuy == false);
            obj.gameObject.SetActive(officeGrade >= objData.Office_Grade);
        }
        Current_Office.Object_Set();
    }

    /// <summary>
    /// The staff member comes to work: a character at the first free desk, in the office's list.
    /// </summary>
    public void EquipSawon(SSIF _data)
    {
        // At the scene's root, apart from the office, which hides while a product sells.
        GameObject go = Singleton<PrefabManager>.Instance.Create_CharObject(_data.SawonTable.P_Kind, null);
        // Named after the staff member, so that a tap finds this one.
        go.name = _data.id.ToString();

        Sawon sawon = go.GetComponent<Sawon>();
        sawon.m_PrefebKind = _data.SawonTable.P_Kind;

        _data.m_DeskIndex = Current_Office.Desk_Equip_Sawon();
        sawon.Sawon_Init(_data);

        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Add(sawon);
    }

    /// <summary>
    /// The staff member leaves the office: the desk is free again and the character goes.
    /// </summary>
    public void UnEquipSawon(SSIF _data)
    {
        Sawon sawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Find(r => r.m_SSIF.id == _data.id);
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Remove(sawon);

        _data.m_DeskIndex = -1;
        Destroy(sawon.gameObject);
    }

    public Desk GetIndexDesk(int _index)
    {
        return Current_Office.List_Desk[_index];
    }

    /// <summary>
    /// Called at each step of the product. The sale place shows while the product sells (Sell_Start
    /// and Sell_Selling), the office otherwise; the staff act for the step; the office's objects
    /// glow during the plan and the kiosk during the sale.
    /// </summary>
    public void UIStepProcess(ProductStep _step)
    {
        bool isSale = (_step == ProductStep.Sell_Start || _step == ProductStep.Sell_Selling);

        if (isSale != Current_Saleplace.gameObject.activeSelf)
        {
            if (isSale)
            {
                Current_Office.gameObject.SetActive(false);
                Current_Saleplace.gameObject.SetActive(true);
                Current_Saleplace.Kiosk_Set();
            }
            else
            {
                Current_Saleplace.m_Kiosk.EndOutlineEffect(true);
                Current_Saleplace.gameObject.SetActive(false);
                Current_Office.gameObject.SetActive(true);

                // Back at their desks, on stand-by: the office has no sale actions.
                foreach (Sawon sawon in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
                {
                    sawon.Sawon_Init_OfficeComeBack();
                    sawon.SetCircle(false);
                    sawon.m_ActionAi.ActionAI_StepChange(ActionProcessStep.StanbyState, true);
                }
            }
        }

        foreach (Sawon sawon in Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon)
        {
            sawon.StepActionSetting(_step);
        }

        if (_step == ProductStep.Plan_Planing)
        {
            m_isObjectAction = true;
            foreach (ObjectInfo obj in Current_Office.List_Object)
            {
                obj.StartCoroutine_ObjectAction();
            }
        }
        else if (m_isObjectAction)
        {
            // The plan is over (its result, or the plan given up): the glows end.
            m_isObjectAction = false;
            foreach (ObjectInfo obj in Current_Office.List_Object)
            {
                if (obj.gameObject.activeSelf)
                {
                    obj.EndOutlineEffect(true);
                }
            }
        }

        if (_step == ProductStep.Sell_Selling)
        {
            Current_Saleplace.m_Kiosk.StartCoroutine_ObjectAction();
        }
    }
}
