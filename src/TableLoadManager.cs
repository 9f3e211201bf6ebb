/*
 * Runs the startup loading screen. Awake wires the background button and shows the login panel.
 * Start then runs a coroutine that loads localization, waits for a state reply and then a version
 * reply, and then loads every data table. After that it shows the server app version and waits
 * frame by frame for social-platform authentication before swapping the login panel for the start
 * panel. Next picks the login identity, either a stored email in test mode or the Google Play
 * Games ID. The remaining classes are plain field holders, with short field names and strings for
 * most values, plus a message-and-code result shape.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using System;

using System.Xml.Serialization;
using System.Collections.Generic;

using System.Text;


public class TableLoadManager : MonoBehaviour
{
    /// <summary>
    /// Count of progress steps for the fill bar; with m_MaxProcess at 10, each TableLoadPlus call
    /// adds 0.1, so three calls give a fill of 0.3.
    /// </summary>
    int m_Process;
    int m_MaxProcess = 10;
    public GameObject btn_BG;

    public UISprite sp_Fill;
    
    public GameObject go_StartGame;

    public GameObject go_Login;

    public SelectCompanyName SCN;
    public LoginID LI;
    public SynopsisManager SMNG;
    public UILabel lb_Version;

    public UILabel lb_LoginState;

    #region ->> Com

    /// <summary>
    /// Static handle assigned in Awake; if more than one instance wakes, the last one to run Awake
    /// is the one kept.
    /// </summary>
    public static TableLoadManager instans = null;

    /// <summary>
    /// Set only by the CheckState callback and polled each frame by Process; it is reset to false
    /// just before the request so a true left from an earlier run cannot skip the wait.
    /// </summary>
    bool isStateEnd = false;

    /// <summary>
    /// Same pattern as isStateEnd, but for the version request: CheckVersion sets it and Process
    /// polls it.
    /// </summary>
    bool isCheckEnd = false;

    /// <summary>
    /// Awake runs before Start, so the click hook and the initial panel state (login shown, start
    /// hidden) are in place before the Process coroutine begins.
    /// </summary>
    void Awake()
    {
        instans = this;
        Debug.Log("TableLoadManager : OnClick");
        // Assigning onClick with = replaces any handler already on btn_BG rather than adding to
        // it.
        UIEventListener.Get(btn_BG).onClick = OnClick;

        go_StartGame.SetActive(false);
        go_Login.SetActive(true);

        Debug.Log("TableDataManager.Instance.GetLocalizeText(455);");
        lb_LoginState.text = TableDataManager.Instance.GetLocalizeText(455);
        Debug.Log("TableDataManager.Instance.GetLocalizeText(455); out");
    }

    void Start()
    {
        Debug.Log("TableLoadManager : Start");
        StartCoroutine(Process());
    }

    /// <summary>
    /// 실제 타입을 로드함
    /// </summary>
    IEnumerator Process()
    {
        // Order matters here: localization loads first, then the scene state and music are set,
        // then the state request runs, then the version request, then the tables; each network
        // wait yields one frame at a time.
        Debug.Log("TableLoadManager : Process");
        TableDataManager.Instance.Load_LocalizingTable();

        BackButtonManager.Instance.SetCurrentScene(SceneState.Logo);

        SoundManager.Instance.ChangeBGM(SoundType.BGM_006);

        isStateEnd = false;
        // CheckState is the completion callback. There is no timeout, so the coroutine stays in
        // the loop below until that callback runs.
        NetworkManager.Instance.Req_Fcall(CheckState);

        while(true)
        {
            if( isStateEnd == true)
                break;
            
            yield return null;
        }

        isCheckEnd = false;
        // This request is only sent after the state callback has fired, so the two network calls
        // never overlap.
        NetworkManager.Instance.Req_Ver_Get(CheckVersion);
        while(true)
        {
            if( isCheckEnd == true)
                break;
            
            yield return null;
        }

        Debug.Log("TableLoadManager : Process out");

        // Yielding on the nested coroutine means Process ends only after TableDataLoad finishes,
        // including its authentication wait.
        yield return StartCoroutine(TableDataLoad());
    }

    /// <summary>
    /// Its only job is to flip the flag that releases the first wait loop in Process.
    /// </summary>
    void CheckState()
    {
        isStateEnd = true;
    }

    void CheckVersion()
    {
        isCheckEnd = true;
    }

    /// <summary>
    /// Hands a store address to Application.OpenURL, which leaves the app for the external store or
    /// browser.
    /// </summary>
    void OpenUpdate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.OBSANOR.BWG");
    }

    /// <summary>
    /// Every table load below runs synchronously inside one frame, before the first yield.
    /// </summary>
    IEnumerator TableDataLoad()
    {
        Debug.Log("TableLoadManager : TableDataLoad");
        TableDataManager.Instance.Load_Character_Stat();

        TableDataManager.Instance.Load_ProductItemTable();

        TableDataManager.Instance.Load_ProductTypeTable();

        TableDataManager.Instance.Load_SellTargetTable();

        TableDataManager.Instance.Load_ProductMaterialInfoTable();

        TableDataManager.Instance.Load_SellPlaceTable();

        TableDataManager.Instance.Load_EducationCostTable();

        TableDataManager.Instance.Load_CharacterClassTable();

        TableDataManager.Instance.Load_StarCountValue();

        TableDataManager.Instance.Load_HobbyDataTable();

        TableDataManager.Instance.Load_ActionComplex();

        TableDataManager.Instance.Load_HeadTable();

        TableDataManager.Instance.Load_FaceTable();

        TableDataManager.Instance.Load_CostumeTable();

        TableDataManager.Instance.Load_GoodsTable();

        TableDataManager.Instance.Load_OfficeTable();

        TableDataManager.Instance.Load_ObjectTable();

        TableDataManager.Instance.Load_EventTable();

        TableDataManager.Instance.Load_CompanyGradeTable();

        TableDataManager.Instance.Load_AutoDataTable();

        TableDataManager.Instance.Load_SkillData();

        TableDataManager.Instance.Load_BusinessDataTable();

        TableDataManager.Instance.Load_EventCompanyTable();

        TableDataManager.Instance.Load_EventProductTable();

        TableDataManager.Instance.Load_QuestTable();

        TableDataManager.Instance.Load_RankReward();

        TableDataManager.Instance.Load_AwardReward();

        TableDataManager.Instance.Load_SwearWord();

        TableDataManager.Instance.Load_UpgradeCostume();

        TableDataManager.Instance.Load_UnionSaleReward();

        TableDataManager.Instance.Load_CrossData();

        yield return null;
        Debug.Log("TableLoadManager : TableDataLoad out");
        BackButtonManager.Instance.SetCurrentScene(SceneState.LoadScene);
        // The label shows whatever Server_AppVersion holds at this point; for example, a value of
        // 1.2 is displayed as V1.2.
        lb_Version.text = "V" + CompanyManager.Instance.m_MyCompanyInfo.Server_AppVersion;



        // Delaytime adds each frame's deltaTime while it is under 10. On the frame it first passes
        // 10 (for example, 9.99 + 0.02 = 10.01), the login label is set once. The loop keeps
        // waiting afterwards, so a later successful authentication still continues below.
        while(!Social.localUser.authenticated )
        {
            if(Delaytime < 10)
            {
                Delaytime += Time.deltaTime;
                if(Delaytime > 10)
                    go_Login.GetComponent<UILabel>().text = TableDataManager.Instance.GetLocalizeText(484);//로그인실패
            }
            yield return null;
        }


        // This is only reached once authenticated is true, so the start panel never appears
        // without a signed-in local user.
        go_Login.SetActive(false);
        go_StartGame.SetActive(true);
    }

    #endregion.

    /// <summary>
    /// Seconds spent waiting for authentication; it starts at 0 as a field default, and only the
    /// wait loop in TableDataLoad changes it.
    /// </summary>
    float Delaytime;
    /// <summary>
    /// Only a click on btn_BG plays the click sound and shows the synopsis; any other object only
    /// writes a log line.
    /// </summary>
    void OnClick(GameObject go)                                         //-->> 클릭 이벤트
    {
        Debug.Log("TableLoadManager : OnClick in1");
        if (go == btn_BG)
        {
            Debug.Log("TableLoadManager : OnClick in2");
            SoundManager.Instance.PlaySound(SoundType.Click_001, false);
            SMNG.Show();
        }
    }

    /// <summary>
    /// Holds the identity chosen by the most recent Next call.
    /// </summary>
    string email;
    /// <summary>
    /// In test mode, the stored Login_mail value (empty if absent) goes to LI.Show and the method
    /// returns early. Otherwise the Google Play Games ID is used, and a user check is sent only
    /// when that ID is non-empty.
    /// </summary>
    public void Next()
    {
        if(NetworkManager.Instance.GetTest() == true)
        {
            email = SecurityPlayerPrefs.GetString("Login_mail", string.Empty);
            LI.Show(email);
            return;
        }

        email = GPGS_Manager.Instance.GetIDGPGS();
        Debug.Log("GoogleEmail : " + email);
        bool allowInput = false;
        if(!string.IsNullOrEmpty(email))
        {
            allowInput = true;
            NetworkManager.Instance.Req_UserCheck(email);
        }
        if(allowInput == false)
        {
                // Reached when the ID is null or empty; the popup's confirm action quits the
                // application.
                PopupManager.Instance.pop_Check.Show("Google Login Fail", Application.Quit);
        }
    }

    void TableLoadPlus()
    {
        m_Process++;
        // The cast to float avoids integer division; as ints, 3 / 10 would give 0 instead of 0.3.
        sp_Fill.fillAmount = m_Process / (float)m_MaxProcess;
    }
}

/// <summary>
/// The Send_ classes hold only public fields named by short codes; renaming a field changes the
/// shape seen by any serializer that reads public fields by name.
/// </summary>
public class Send_UserCheck
{
    public string CI; //이메일
}

public class Send_NewCompany
{
    public string CN; //풀네임
    public string CI; //이메일
}

public class Send_UserInfo
{
    public string KK; //세션키

}

public class Send_Object_Buy
{
    public string KK; //세션키
    
    public string SP; //오브젝트 슬롯 번호
    public string SQ; //오브젝트 아이템 번호
}

public class Send_Object_Get
{
    public string KK; //세션키
    
}

public class Send_Costume_Buy
{
    public string KK; //세션키
    
    public string SN; //코스튬 슬롯 번호
    public string SI; //코스튬 아이템 번호
}

public class Send_Costume_Equip
{
    public string KK; //세션키
    
    public string SI; //코스튬 인덱스 번호
    public string SK; //코스튬 슬롯 번호
}

public class Send_Costume_Get
{
    public string KK; //세션키
    
}

public class Send_Auto_Buy
{
    public string KK; //세션키
    
    public string SR; //오토 상품 번호
}

public class Send_SalePlace_Buy
{
    public string KK; //세션키
    public string SO;
}

public class Send_Sawon_Buy
{
    public string KK; //* 세션키
    public string SI; //* 사원 인덱스
    public string SA; //사진 고유번호 없으면 0 값 있으면 고유번호 전송
    public string SB; //성명
    public string SC; //성별 0 남 1 여
    public string SD; //학력 1~6
    public string SE; //최종학력
    public string SF; //나이
    public string SG; //거주지
    public string SH; //자택
    /// <summary>
    /// SJ is a bool here, while every other field in this class is a string.
    /// </summary>
    public bool SJ;   //활성화 여부 false 비활성화, true 활성화
    public string SK; //장착상태 0 장착해제, 1 장착
}

public class Send_Sawon_Update_Year
{
    public string KK; //* 세션키
    public string SI; //* 사원 인덱스
    public string SB; //성명
    public string SD; //학력 1~6
    public string SE; //최종학력
    public string SF; //나이
    public string SG; //거주지
    public string SH; //자택
}

public class Send_Sawon_Update_Rank
{
    public string KK; //* 세션키
    public string SI; //* 사원 인덱스
    public string SA; //사진 고유번호 없으면 0 값 있으면 고유번호 전송
    public string SD; //학력 1~6
    public string SE; //최종학력
    public string SF; //나이
    public string SG; //거주지
    public string SH; //자택
}

public class Send_Sawon_Payday
{
    public string KK; //* 세션키
    public string SI; //* 사원 인덱스
    public string SC; //성별 0 남 1 여
    public string SD; //학력 1~6
    public string SE; //최종학력
    public string SF; //나이
    public string SG; //거주지
    public string SH; //자택
}

public class Send_Sawon_Update_Equip
{
    public string KK; //* 세션키
    public string SI; //* 사원 인덱스
    public bool SJ;   //활성화 여부 false 비활성화, true 활성화
}

public class Send_Sawon_Get
{
    public string KK; //세션키
    
}

public class Send_Product_Put
{
    public string KK; //세션키
    public string SU; //학력
    public string SV; //최종학력
}

public class Send_Product_Put_Sales
{
    public string KK; //세션키
    public string SU; //학력
    public string SV; //최종학력
    public string SW; //고향
    public string SX; //자택
}

public class Send_Product_Get
{
    public string KK; //세션키
    
}

public class Send_Rank_Put
{
    public string KK ; //세션키
    public string CC ; //제작횟수
    public string AL;
}

public class Send_Rank_Get
{
    public string KK; //세션키
    public string RA;
    public string RB;
}

public class Send_MnA_Battle_Get
{
    public string KK; //세션키
    
}

public class Send_MnA_Ja_Put
{
    public string KK; //세션키
    public string CN;       //회사명
    public string SV;       //합격금
    public string RL;
    public string SW;       //고액연봉
    public string RC;
}

public class Send_MnA_Ja_Del
{
    public string KK; //세션키
    public string CN;       //회사 명
}

public class Send_MnA_Ja_Get
{
    public string KK; //세션키
}

public class Send_MnA_Mo_Put
{
    public string KK; //세션키
    public string CN;       //회사명
    public string SV;       //합격금
    public string RL;
    public string SW;       //고액연봉
    public string RD;
}

public class Send_MnA_Mo_Del
{
    public string KK; //세션키
    public string CN;       //회사 명
}

public class Send_MnA_Mo_Get
{
    public string KK; //세션키
}

/// <summary>
/// Has no fields, so an instance carries no data of its own.
/// </summary>
public class Send_Ver_Get
{
}

public class Send_Company_Put_Scale
{
    public string KK;       //세션키
    /// <summary>
    /// The value is passed as a string, like the other fields, and is not checked in this class.
    /// </summary>
    public string CS;       //목숨 Life, 마나 PA
}

public class Send_Company_Put_Day
{
    public string KK; //세션키
    public string CD;  //코인
}

public class Send_Company_Put_Office
{
    public string KK; //세션키
    public string CR;  //Coin Exchang
}

public class Send_Company_Put_Level
{
    public string KK; //세션키
    public string CL;
    
}

public class Send_Company_Put_GoldCash
{
    public string KK; //세션키
    public string AB;  //Action
    public string AA;  //캐릭터 Index

    public string CA;

    /// <summary>
    /// AP is sent alongside AB and AA in the same payload; no field in this class is checked for
    /// content.
    /// </summary>
    public string AP;  //return Item Index
    
}

public class Send_Company_Put_Tutorial
{
    public string KK; //세션키
    public string CT;
}

public class Send_Company_Put_Quest
{
    public string KK; //세션키
    public string CF; //Lang
    public string CG; //Restriction
    
}

public class Send_Coupuon_Put
{
    public string KK; //세션키
    public string RE; //쿠폰번호
}

public class Send_Invn_Put
{
    public string KK; //세션키
    public string RH; //inventory index
    public string RI; //inventory type
    public string RJ; //inventory item index
}

public class Send_Invn_Get
{
    public string KK; //세션키
}

public class Send_Invn_Del
{
    public string KK; //세션키
    public string RK; //inventory index
}

public class Send_Inapp_Result
{
    public string KK;
    public string KM;
    public string KL;
    public string KT;
}

public class Send_Inapp_Result_One
{
    public string KK;
    public string DT;
    public string AI; //아이템 인덱스
    public string TI; //영수증 고유번호
}

public class Send_Inapp_Result_Culture
{
    public string KK; //세션키
    public string AI; //package Index
    public string TI;
    public string GD;
}

public class Send_Rename
{
    public string KK; //세션키
    public string CN; //회사명
}

public class Send_SawonReset
{
    public string KK; //* 세션키
    public string SI; //* 사원 인덱스
    public string SA; //사진 고유번호 없으면 0 값 있으면 고유번호 전송
    public string SB; //성명
    public string SC; //성별 0 남 1 여
    public string SD; //학력 1~6
    public string SE; //최종학력
    public string SF; //나이
    public string SG; //거주지
    public string SH; //자택
}

public class Send_CostumeReinforce
{
    public string KK; //* 세션키
    public string SI; //를 강화 할 코스튬 인덱스
    public string SN; //코스튬 고유 번호
}

public class Send_UnionReword
{
    public string KK; //* 세션키
}

/// <summary>
/// A message and numeric code pair; its use is not shown in this file.
/// </summary>
public class Recv_Result
{
    public string msg;
    public int code;
}
