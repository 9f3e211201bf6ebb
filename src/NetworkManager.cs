/*
 * Sends each game request to the server and handles its reply, with one Req_ and Ack_ method pair
 * per server endpoint. A Req_ method stores the caller's callback in the field for that kind of
 * request, gets the URL from SetStateURL and builds a JSON body with Marshaler_JSON, usually keyed
 * by the company's KK value. It then posts through WWWHelper with its Ack_ method as the reply
 * handler. On a transport error an Ack_ method logs and returns without running the callback;
 * otherwise Marshaler_JSON reads the reply, the method may branch on the returned code, then runs
 * the stored callback and often refreshes MainUI's GNB. Each kind of request has a single callback
 * slot, so a second request of that kind sent before the first reply replaces the callback that
 * both replies will run.
 */
using UnityEngine;
using System;
using ServerCommunication;

/// <summary>
/// Inherits the Singleton&lt;T&gt; base and reaches the other managers the same way, through
/// Singleton&lt;T&gt;.Instance.
/// </summary>
public class NetworkManager : Singleton<NetworkManager>
{
	/// <summary>
	/// Parameterless callback type that the Req_ methods take and the Ack_ methods run after a
	/// reply has been read.
	/// </summary>
	public delegate void del_Void();

	/// <summary>
	/// Each member selects one server endpoint in SetStateURL's switch, which has a case for every
	/// member. The values run from 1 to 45 with none repeated.
	/// </summary>
	public enum NetState
	{
		UC = 1, 	//유저체크
		NC = 2,		//새로운 유저
		UI = 3,		//유저정보요청
		OB = 4, 	//오브젝트 구매
		OG = 5,		//오브젝트 정보 요청
		CB = 6, 	//코스튬 구매
		CE = 7,		//코스튬 착용
		CG = 8,		//코스튬 정보 요청
		AB = 9, 	//자동차 구매
		SPB = 10, 	//영업소 구매
		SB = 11,	//사원 구매
		SUY = 12, 	//사원 업데이트 1
		SUR = 13, 	//사원 업데이트 2
		SUH = 14, 	//사원 업데이트 3
		SUE = 15, 	//사원 업데이트 4
		SG = 16,	//사원 정보 요청
		PP = 17, 	//생산 요청
		PU = 18, 	//생산 종료
		PG = 19,	//생산 정보 요청
		RP = 20,	//랭킹 점수 입력
		RG = 21,	//랭킹 정보 요청
		MBG = 22, 	//합병용 우호도 정보 보내기
		MJP = 23, 	//합병용 자회사 추가하기
		MJD = 24, 	//합병용 자회사 지우기
		MJG = 25,	//합병용 자회사 정보 요청
		MMP = 26, 	//합병용 길드 추가하기
		MMD = 27, 	//합병용 길드 지우기
		MMG = 28,	//합병용 길드 정보 요청
		YG = 29,	//버전 정보 요청
		CP = 30, 	//회사 정보 업데이트
		CPP = 31,	//쿠폰 등록
		Fcall = 32, //구글 페이스콜
		/// <summary>
		/// IVP, IVG and IVD map to IK_US021, IK_US020 and IK_US019 and are sent by Req_Invn_Put,
		/// Req_Invn_Get and Req_Invn_Del.
		/// </summary>
		IVP = 33,
		IVG = 34,
		IVD = 35,
		IAP = 36,	//아이튠즈보상
		NT  = 39,	//쪽지요청
		CC  = 40,	//회사이름 변경
		SWRE = 41,	//사원 초기화
		CSUG = 42,	//의상 강화
		MNAR = 43,  //합병왕 랭킹
		USI = 44,  	//동맹 정보
		USR = 45,  	//동맹 보상
		/// <summary>
		/// IAP_O and IAP_C have explicit values, so declaring them last still gives them 37 and 38.
		/// Nothing here depends on declaration order, only on the member names in the switch.
		/// </summary>
		IAP_O = 37, 	//구글 원스토어 인앱
		IAP_C = 38,		//구글 컬쳐랜드
	}
	/// <summary>
	/// When true, SetStateURL builds every URL from m_TestServerURL with a /TestConnect/ prefix.
	/// GetTest returns this flag.
	/// </summary>
	bool 						m_isTest = false;
	/// <summary>
	/// One callback slot per request kind. The Req_ method overwrites the slot on each call and the
	/// matching Ack_ method runs whatever the slot holds when the reply is read.
	/// </summary>
	private del_Void 			Del_Object_Buy;
	private del_Void 			Del_Costume_Buy;
	/// <summary>
	/// Employee id from the latest Req_Costume_Buy, handed to Read_Costume_Buy when the reply comes
	/// back.
	/// </summary>
	private SawonID 			cos_sawon_id;
	private del_Void 			Del_Costume_Equip;
	private del_Void 			Del_Auto_Buy;
	private del_Void 			Del_SalePlace_Buy;
	private del_Void 			Del_Sawon_Buy;
	/// <summary>
	/// Shared by Req_Sawon_Buy and Req_SawonReset. Each of them overwrites it with the table row it
	/// looked up, and that row's SawonStat supplies the five stat values sent.
	/// </summary>
	private SawonData			findInfo;
	private del_Void 			Del_Sawon_Update_1;
	private del_Void 			Del_Sawon_Update_2;
	private del_Void 			Del_Sawon_Update_3;
	private del_Void 			Del_Sawon_Update_Equip;
	private del_Void 			Del_Product_Put;
	private del_Void 			Del_Product_Update;
	private del_Void 			Del_Rank_Put;
	private del_Void 			Del_Rank_Get;
	private del_Void 			Del_MnA_Battle_Get;
	private del_Void 			Del_MnA_Ja_Put;
	private del_Void 			Del_MnA_Ja_Del;
	private del_Void 			Del_MnA_Mo_Put;
	private del_Void 			Del_MnA_Mo_Del;
	private del_Void 			Del_Ver_Get;
	/// <summary>
	/// Set only inside the reply lambda of Req_Company_Put_ProductLevel. Ack_Company_Put runs it
	/// once and then clears it, so other company-update replies find it null.
	/// </summary>
	private del_Void 			del_CP;
	/// <summary>
	/// Public, so other code can set it before sending a sales update. Ack_Company_Put_Sales runs
	/// it after a successful read and sets it back to null, so it fires for a single reply.
	/// </summary>
	public del_Void 			del_BYGD;
	private del_Void 			Del_Coupon_Put;
	private del_Void 			Del_Fcall;
	private del_Void 			Del_Invn_Put;
	private del_Void 			Del_Invn_Get;
	private del_Void 			Del_Invn_Del;
	private del_Void 			del_Notice;
	private del_Void 			del_CC;
	private del_Void 			del_SWReset;
	private del_Void 			del_RF;
	private del_Void 			Del_MnaRank_Get;
	private del_Void 			Del_USI_Get;

	/// <summary>
	/// Base addresses for the test, real and global servers. Outside test mode SetStateURL uses
	/// m_RealServerURL.
	/// </summary>
	[NonSerialized]
	string m_TestServerURL = "https://203.0.113.10:8099";
	[NonSerialized]
	string m_RealServerURL = "https://203.0.113.20:8080";
	[NonSerialized]
	string m_GlobalServerURL = "https://203.0.113.30:8080";
	/// <summary>
	/// Carries the value given to Req_NewCompany_TEST until Ack_NewCompany_Test passes it to
	/// TEST_RANK. Overlapping test calls share this one field.
	/// </summary>
	long tempSalesValue = 0;
	#region 패킷전송
	/// <summary>
	/// Exposes the test flag, which also decides which base and path every URL uses.
	/// </summary>
	public bool GetTest()
	{
		return m_isTest;
	}

	/// <summary>
	/// When the table language is English, the global base replaces the real-server base.
	/// </summary>
	public void Start()
	{
        if(Singleton<TableDataManager>.Instance.currentLanguage == TableDataManager.Language.ENG)
		{
			m_RealServerURL = m_GlobalServerURL;
		}

	}

	/// <summary>
	/// Maps a NetState to a full URL. In test mode it joins m_TestServerURL, "/TestConnect/" and
	/// the endpoint page; otherwise it joins m_RealServerURL, "/" and the page.
	/// </summary>
	public string SetStateURL(NetState state)
	{
		// Each call first resets m_RealServerURL from the GAME_SERVER_URL environment variable, or
		// from a fixed local fallback when that variable is unset. The real-server base used below
		// therefore comes from the environment at call time.
		m_RealServerURL = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8080";
		string surl;
		// Example: NetState.UC outside test mode gives the real base plus "/IK_US001.jsp", and in
		// test mode the test base plus "/TestConnect/IK_US001.jsp".
		switch(state)
		{
		case NetState.UC:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US001.jsp";
			else
				surl = m_RealServerURL + "/IK_US001.jsp";
			break;
		case NetState.NC:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US003.jsp";
			else
				surl = m_RealServerURL + "/IK_US003.jsp";
			break;
		case NetState.UI:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US002.jsp";
			else
				surl = m_RealServerURL + "/IK_US002.jsp";
			break;
		case NetState.OB:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US013.jsp";
			else
				surl = m_RealServerURL + "/IK_US013.jsp";
			break;
		case NetState.OG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US012.jsp";
			else
				surl = m_RealServerURL + "/IK_US012.jsp";
			break;
		case NetState.CB:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US034.jsp";
			else
				surl = m_RealServerURL + "/IK_US034.jsp";
			break;
		case NetState.CE:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US035.jsp";
			else
				surl = m_RealServerURL + "/IK_US035.jsp";
			break;
		case NetState.CG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US033.jsp";
			else
				surl = m_RealServerURL + "/IK_US033.jsp";
			break;
		case NetState.AB:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US032.jsp";
			else
				surl = m_RealServerURL + "/IK_US032.jsp";
			break;
		case NetState.SPB:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US031.jsp";
			else
				surl = m_RealServerURL + "/IK_US031.jsp";
			break;
		case NetState.SB:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US006.jsp";
			else
				surl = m_RealServerURL + "/IK_US006.jsp";
			break;
		case NetState.SUY:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US017.jsp";
			else
				surl = m_RealServerURL + "/IK_US017.jsp";
			break;
		case NetState.SUR:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US016.jsp";
			else
				surl = m_RealServerURL + "/IK_US016.jsp";
			break;
		case NetState.SUH:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US015.jsp";
			else
				surl = m_RealServerURL + "/IK_US015.jsp";
			break;
		case NetState.SUE:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US014.jsp";
			else
				surl = m_RealServerURL + "/IK_US014.jsp";
			break;
		case NetState.SG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US018.jsp";
			else
				surl = m_RealServerURL + "/IK_US018.jsp";
			break;
		case NetState.PP:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US008.jsp";
			else
				surl = m_RealServerURL + "/IK_US008.jsp";
			break;
		case NetState.PU:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US009.jsp";
			else
				surl = m_RealServerURL + "/IK_US009.jsp";
			break;
		case NetState.PG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US007.jsp";
			else
				surl = m_RealServerURL + "/IK_US007.jsp";
			break;
		case NetState.RP:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US011.jsp";
			else
				surl = m_RealServerURL + "/IK_US011.jsp";
			break;
		case NetState.RG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US010.jsp";
			else
				surl = m_RealServerURL + "/IK_US010.jsp";
			break;
		case NetState.MBG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US022.jsp";
			else
				surl = m_RealServerURL + "/IK_US022.jsp";
			break;
		case NetState.MJP:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US025.jsp";
			else
				surl = m_RealServerURL + "/IK_US025.jsp";
			break;
		case NetState.MJD:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US023.jsp";
			else
				surl = m_RealServerURL + "/IK_US023.jsp";
			break;
		case NetState.MJG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US024.jsp";
			else
				surl = m_RealServerURL + "/IK_US024.jsp";
			break;
		case NetState.MMP:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US028.jsp";
			else
				surl = m_RealServerURL + "/IK_US028.jsp";
			break;
		case NetState.MMD:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US026.jsp";
			else
				surl = m_RealServerURL + "/IK_US026.jsp";
			break;
		case NetState.MMG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US027.jsp";
			else
				surl = m_RealServerURL + "/IK_US027.jsp";
			break;
		case NetState.YG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US029.jsp";
			else
				surl = m_RealServerURL + "/IK_US029.jsp";
			break;
		case NetState.CP:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US004.jsp";
			else
				surl = m_RealServerURL + "/IK_US004.jsp";
			break;
		case NetState.CPP:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US036.jsp";
			else
				surl = m_RealServerURL + "/IK_US036.jsp";
			break;
		// Fcall is the one state whose page is not an IK_US number.
		case NetState.Fcall :
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/Fcall.jsp";
			else
				surl = m_RealServerURL + "/Fcall.jsp";
			break;
		case NetState.IVP :
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US021.jsp";
			else
				surl = m_RealServerURL + "/IK_US021.jsp";
			break;
		case NetState.IVG :
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US020.jsp";
			else
				surl = m_RealServerURL + "/IK_US020.jsp";
			break;
		case NetState.IVD :
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US019.jsp";
			else
				surl = m_RealServerURL + "/IK_US019.jsp";
			break;
		case NetState.IAP :
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US037.jsp";
			else
				surl = m_RealServerURL + "/IK_US037.jsp";
			break;
		case NetState.NT :
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US038.jsp";
			else
				surl = m_RealServerURL + "/IK_US038.jsp";
			break;
		case NetState.CC:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US039.jsp";
			else
				surl = m_RealServerURL + "/IK_US039.jsp";
			break;
		case NetState.SWRE:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US040.jsp";
			else
				surl = m_RealServerURL + "/IK_US040.jsp";
			break;
		case NetState.CSUG:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US041.jsp";
			else
				surl = m_RealServerURL + "/IK_US041.jsp";
			break;
		case NetState.MNAR:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US042.jsp";
			else
				surl = m_RealServerURL + "/IK_US042.jsp";
			break;
		case NetState.USI:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US043.jsp";
			else
				surl = m_RealServerURL + "/IK_US043.jsp";
			break;
		case NetState.USR:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US044.jsp";
			else
				surl = m_RealServerURL + "/IK_US044.jsp";
			break;
		case NetState.IAP_O:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US045.jsp";
			else
				surl = m_RealServerURL + "/IK_US045.jsp";
			break;
		case NetState.IAP_C:
			if (m_isTest)
				surl = m_TestServerURL + "/TestConnect/IK_US046.jsp";
			else
				surl = m_RealServerURL + "/IK_US046.jsp";
			break;					
		// Every declared member has a case, so only an integer cast to NetState outside 1 to 45
		// lands here and gets an empty URL.
		default:
			surl = string.Empty;
			break;
		}
		return surl;
	}

	/// <summary>
	/// The email goes into the company info before the request is sent, because Ack_UserInfo later
	/// saves that same field as the login mail.
	/// </summary>
	public void Req_UserCheck(string email)
	{
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Email = email;
		string url = SetStateURL(NetState.UC);
		string data = Marshaler_JSON.Write_UserCheck(email);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_UserCheck);
	}

	/// <summary>
	/// Routes login by result code. 1020 shows the SCN screen and 1021 starts loading the existing
	/// company. Any other code does nothing beyond the log line.
	/// </summary>
	public void Ack_UserCheck(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_UserCheck(www.text);
			// Code 1020 only shows TableLoadManager's SCN view; no further request is sent from
			// here.
			if(recv.code == 1020)//새로운회사
			{
				TableLoadManager.instans.SCN.Show();
			}
			else if(recv.code == 1021) //기존회사
			{
				// Sends three requests at once: user info, then the Mo list, then the Ja list.
				// Their replies may arrive in any order, and only the user-info reply loads the
				// scene.
				Req_UserInfo();
				Req_MnA_Mo_Get();
				Req_MnA_Ja_Get();
			}
		}
	}

	/// <summary>
	/// Creates a company for the given name and email. The reply follows the same loading chain as
	/// an existing user.
	/// </summary>
	public void Req_NewCompany(string companyname, string email)
	{
		string url = SetStateURL(NetState.NC);
		string data = Marshaler_JSON.Write_NewCompany(companyname, email);

		Singleton<WWWHelper>.Instance.post(url, data, Ack_NewCompany);
	}
	
	public void Ack_NewCompany(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_NewCompany(www.text);
			// Code 1000 runs the same three requests as the 1021 branch of Ack_UserCheck, so a new
			// company ends up on the same load path.
			if(recv.code == 1000)
			{
				Req_UserInfo();
				Req_MnA_Mo_Get();
				Req_MnA_Ja_Get();
			}
			else if(recv.code == 1011)
			{
				Singleton<PopupManager>.Instance.pop_Check.Show(90); //이미 존재하는 이메일
			}
		}
	}

	/// <summary>
	/// Shows the second loading popup before posting, then asks for the full user record by KK.
	/// </summary>
	public void Req_UserInfo()
	{
		Singleton<PopupManager>.Instance.pop_LoadingPopup2.Show();
		string url = SetStateURL(NetState.UI);
		string data = Marshaler_JSON.Write_UserInfo(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_UserInfo);
	}

	public void Ack_UserInfo(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			// Read_UserInfo fills the company data before anything else runs. The saved email and
			// the loaded scene both rely on that data.
			Marshaler_JSON.Read_UserInfo(www.text);
			// Stores the email kept by Req_UserCheck under "Login_mail" through
			// SecurityPlayerPrefs.
			SecurityPlayerPrefs.SetString("Login_mail", Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Email);
			// The main scene loads only after a successful read. A transport error returns earlier
			// and leaves the current scene in place.
			UnityEngine.SceneManagement.SceneManager.LoadScene("BusinessWarfare");
		}
	}

	/// <summary>
	/// Object type and id are sent as decimal strings; for example, type 2 and id 15 go out as "2"
	/// and "15".
	/// </summary>
	public void Req_Object_Buy(int obj_type, int obj_id, del_Void del)
	{
		this.Del_Object_Buy = del;
		string url = SetStateURL(NetState.OB);
		string data = Marshaler_JSON.Write_Object_Buy(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, Convert.ToString(obj_type), Convert.ToString(obj_id));
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Object_Buy);
	}
	
	public void Ack_Object_Buy(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_Object_Buy(www.text);
			// Only code 1000 runs the callback and the GNB refresh. Any other code is read and
			// then ignored.
			if(recv.code == 1000)
			{
				if(Del_Object_Buy != null)
					Del_Object_Buy();
				Singleton<MainUI>.Instance.Refresh_GNB();
			}
		}
	}

	/// <summary>
	/// Fetch requests with no callback. Read_Object_Get applies the reply, and nothing here signals
	/// that it has finished.
	/// </summary>
	public void Req_Object_Get()
	{
		string url = SetStateURL(NetState.OG);
		string data = Marshaler_JSON.Write_Object_Get(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Object_Get);
	}
	
	public void Ack_Object_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Object_Get(www.text);
		}
	}

	/// <summary>
	/// Stores the callback and builds the body from KK, the costume id and the employee id cast to
	/// int.
	/// </summary>
	public void Req_Costume_Buy(int cos_id, SawonID sawon_id, del_Void Del)
	{
		this.Del_Costume_Buy = Del;
		string url = SetStateURL(NetState.CB);
		string data = Marshaler_JSON.Write_Costume_Buy(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString(cos_id),
			Convert.ToString((int)sawon_id));
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Costume_Buy);
		// Set after the post call. Ack_Costume_Buy reads it to tell Read_Costume_Buy which
		// employee gets the costume.
		this.cos_sawon_id = sawon_id;
	}

	public void Ack_Costume_Buy(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			// Runs the callback whatever the result code, as long as the transport succeeded.
			Marshaler_JSON.Read_Costume_Buy(www.text, cos_sawon_id);
			if(Del_Costume_Buy != null)
				Del_Costume_Buy();
		}
	}

	/// <summary>
	/// Argument order differs from Req_Costume_Buy: here the employee comes first and the costume
	/// second, and the body follows that order.
	/// </summary>
	public void Req_Costume_Equip(SawonID sawon_id, int costume_id, del_Void Del)
	{
		this.Del_Costume_Equip = Del;
		string url = SetStateURL(NetState.CE);
		string data = Marshaler_JSON.Write_Costume_Equip(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString((int)sawon_id),
			Convert.ToString(costume_id));
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Costume_Equip);
	}

	public void Ack_Costume_Equip(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Costume_Equip(www.text);
			// Unlike the buy reply, this invokes the stored callback without checking it for null.
			Del_Costume_Equip();
		}
	}

	/// <summary>
	/// Fetches costume data for KK; the reply is applied by Read_Costume_Get only.
	/// </summary>
	public void Req_Costume_Get()
	{
		string url = SetStateURL(NetState.CG);
		string data = Marshaler_JSON.Write_Costume_Get(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Costume_Get);
	}

	public void Ack_Costume_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Costume_Get(www.text);
		}
	}

	/// <summary>
	/// The car id goes out as a string. The reply runs the callback and then refreshes the GNB.
	/// </summary>
	public void Req_Auto_Buy(int auto_id, del_Void del)
	{
		Del_Auto_Buy = del;
		string url = SetStateURL(NetState.AB);
		string data = Marshaler_JSON.Write_Auto_Buy(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( auto_id ));

		Singleton<WWWHelper>.Instance.post(url, data, Ack_Auto_Buy);
	}

	public void Ack_Auto_Buy(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Auto_Buy(www.text);
			Del_Auto_Buy();
			Singleton<MainUI>.Instance.Refresh_GNB();
		}
	}

	/// <summary>
	/// Same pattern as car buying, keyed by a zone id.
	/// </summary>
	public void Req_SalePlace_Buy(int zone_id, del_Void del)
	{
		Del_SalePlace_Buy = del;
		string url = SetStateURL(NetState.SPB);
		string data = Marshaler_JSON.Write_SalePlace_Buy(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( zone_id ));
	
		Singleton<WWWHelper>.Instance.post(url, data, Ack_SalePlace_Buy);
	}

	public void Ack_SalePlace_Buy(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_SalePlace_Buy(www.text);
			Del_SalePlace_Buy();
			Singleton<MainUI>.Instance.Refresh_GNB();
		}
	}

	/// <summary>
	/// Hires an employee using the stat values from the table row, not values from the caller.
	/// </summary>
	public void Req_Sawon_Buy(SawonID sawon_id, bool equip, del_Void del)
	{
		Del_Sawon_Buy = del;
		// Fixed values sent as "0", "1" and "0" ahead of the five stats. Req_SawonReset sends the
		// same three.
		int min = 0;
		int normal = 1;
		int gacha = 0;

		// Finds the first table row whose id matches. The row is kept in findInfo, and its
		// SawonStat and Parts_Body go into the body.
		findInfo = Singleton<TableDataManager>.Instance.
			m_SawonData.Find(r => r.id == sawon_id);
		SWST stat = findInfo.SawonStat;

		string url = SetStateURL(NetState.SB);
		// Body order: KK, employee id, the three fixed values, the five stats from A_Plan to
		// E_Night, the equip flag as a bool, then Parts_Body as a string.
		string data = Marshaler_JSON.Write_Sawon_Buy(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString((int)sawon_id),
			Convert.ToString(min), 
			Convert.ToString(normal), 
			Convert.ToString(gacha),
			Convert.ToString(stat.A_Plan),
			Convert.ToString(stat.B_Product),
			Convert.ToString(stat.C_Social),
			Convert.ToString(stat.D_Sale),
			Convert.ToString(stat.E_Night), 
			equip,
			Convert.ToString(findInfo.Parts_Body)
			);

		Singleton<WWWHelper>.Instance.post(url, data, Ack_Sawon_Buy);
	}

	public void Ack_Sawon_Buy(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Sawon_Buy(www.text);
			Del_Sawon_Buy();
			Singleton<MainUI>.Instance.Refresh_GNB();
		}
	}

	/// <summary>
	/// Unlike Req_Sawon_Buy, the caller supplies both the value and the stats. The reply is read
	/// with Read_Sawon_Training.
	/// </summary>
	public void Req_Sawon_Update_1(SawonID sawon_id, int value, SWST stat, del_Void del)
	{
		Del_Sawon_Update_1 = del;
		string url = SetStateURL(NetState.SUY);
		string data = Marshaler_JSON.Write_Sawon_Update_Year(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString((int)sawon_id),
			Convert.ToString(value), 
			Convert.ToString(stat.A_Plan), 
			Convert.ToString(stat.B_Product), 
			Convert.ToString(stat.C_Social),
			Convert.ToString(stat.D_Sale), 
			Convert.ToString(stat.E_Night)
			);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Sawon_Update_1);
	}
		
	public void Ack_Sawon_Update_1(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Sawon_Training(www.text);
			Del_Sawon_Update_1();
			Singleton<MainUI>.Instance.Refresh_GNB();
		}
	}

	/// <summary>
	/// Same shape as Req_Sawon_Update_1, built with Write_Sawon_Update_Rank. The reply is read with
	/// Read_Sawon_Payday, and the callback is null-checked.
	/// </summary>
	public void Req_Sawon_Update_2(SawonID sawon_id, int value, SWST stat, del_Void del)
	{
		Del_Sawon_Update_2 = del;
		string url = SetStateURL(NetState.SUR);
		string data = Marshaler_JSON.Write_Sawon_Update_Rank(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString((int)sawon_id),
			Convert.ToString(value), 
			Convert.ToString(stat.A_Plan), 
			Convert.ToString(stat.B_Product), 
			Convert.ToString(stat.C_Social),
			Convert.ToString(stat.D_Sale), 
			Convert.ToString(stat.E_Night)
			);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Sawon_Update_2);
	}
	
	public void Ack_Sawon_Update_2(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Sawon_Payday(www.text);
			if(Del_Sawon_Update_2 != null) Del_Sawon_Update_2();
			Singleton<MainUI>.Instance.Refresh_GNB();
		}
	}

	/// <summary>
	/// Same shape again, built with Write_Sawon_Payday. The reply is read with Read_Sawon_Buy_Mind.
	/// </summary>
	public void Req_Sawon_Update_3(SawonID sawon_id, int value, SWST stat, del_Void del)
	{
		Del_Sawon_Update_3 = del;
		string url = SetStateURL(NetState.SUH);
		string data = Marshaler_JSON.Write_Sawon_Payday(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString((int)sawon_id),
			Convert.ToString(value), 
			Convert.ToString(stat.A_Plan), 
			Convert.ToString(stat.B_Product), 
			Convert.ToString(stat.C_Social),
			Convert.ToString(stat.D_Sale), 
			Convert.ToString(stat.E_Night)
			);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Sawon_Update_3);
	}
	
	public void Ack_Sawon_Update_3(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Sawon_Buy_Mind(www.text);
			Del_Sawon_Update_3();
			Singleton<MainUI>.Instance.Refresh_GNB();
		}
	}

	/// <summary>
	/// Sends only KK, the employee id and the equip flag. The reply does not refresh the GNB.
	/// </summary>
	public void Req_Sawon_Update_Equip(SawonID sawon_id, bool equip, del_Void del)
	{
		Del_Sawon_Update_Equip = del;
		string url = SetStateURL(NetState.SUE);
		string data = Marshaler_JSON.Write_Sawon_Update_Equip(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( (int)sawon_id),
			equip
		);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Sawon_Update_Equip);
	}

	public void Ack_Sawon_Update_Equip(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Sawon_Update_Equip(www.text);
			Del_Sawon_Update_Equip();
		}
	}

	/// <summary>
	/// Fetches employee data for KK; the reply is applied by Read_Sawon_Get only.
	/// </summary>
	public void Req_Sawon_Get()
	{
		string url = SetStateURL(NetState.SG);
		string data = Marshaler_JSON.Write_Sawon_Get(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Sawon_Get);
	}

	public void Ack_Sawon_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Sawon_Get(www.text);
		}
	}

	/// <summary>
	/// The two ints are sent as strings after KK. The callback may be null, and the reply checks
	/// for that.
	/// </summary>
	public void Req_Product_Put(int first, int second, del_Void _del)
	{
		Del_Product_Put = _del;
		string url = SetStateURL(NetState.PP);
		string data = Marshaler_JSON.Write_Product_Put(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString(first),
			Convert.ToString( second )
		);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Product_Put);
	}

	public void Ack_Product_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Product_Put(www.text);
			if(Del_Product_Put != null) Del_Product_Put();
		}
	}

	/// <summary>
	/// The amount is a long, so values above int range still convert exactly; for example,
	/// 5000000000 goes out as "5000000000". The callback defaults to null and the reply checks for
	/// that.
	/// </summary>
	public void Req_Product_Update(int first, int second, long amount, int fourth, del_Void _del = null)
	{
		Del_Product_Update = _del;
		string url = SetStateURL(NetState.PU);
		string data = Marshaler_JSON.Write_Product_Put_Sales(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString(first),
			Convert.ToString( second ),
			Convert.ToString( amount ),
			Convert.ToString( fourth )
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Product_Update);
	}
	
	public void Ack_Product_Update(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Product_Put_Upgrade(www.text);
			if(Del_Product_Update != null) Del_Product_Update();
		}
	}

	/// <summary>
	/// Fetches production data for KK; the reply is applied by Read_Product_Get only.
	/// </summary>
	public void Req_Product_Get()
	{
		string url = SetStateURL(NetState.PG);
		string data = Marshaler_JSON.Write_Product_Get(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Product_Get);
	}
	
	public void Ack_Product_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Product_Get(www.text);
		}
	}

	/// <summary>
	/// Sends the score as a long string and the union value as an int string. TEST_RANK reuses the
	/// same writer with a given key and union 0.
	/// </summary>
	public void Req_Rank_Put(long score, int union, del_Void del)
	{
		Del_Rank_Put = del;
		string url = SetStateURL(NetState.RP);
		string data = Marshaler_JSON.Write_Rank_Put( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( score ),
			Convert.ToString(union));

		Singleton<WWWHelper>.Instance.post(url, data, Ack_Rank_Put);
	}
	
	public void Ack_Rank_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Rank_Put(www.text);
			if(Del_Rank_Put != null) Del_Rank_Put();
		}
	}

	/// <summary>
	/// The start and end values are passed through as strings; for example, 1 and 50 go out as "1"
	/// and "50".
	/// </summary>
	public void Req_Rank_Get(int start, int end, del_Void _del)
	{
		Del_Rank_Get = _del;
		string url = SetStateURL(NetState.RG);
		string data = Marshaler_JSON.Write_Rank_Get( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( start ), Convert.ToString(end));

		Singleton<WWWHelper>.Instance.post(url, data, Ack_Rank_Get);
	}

	public void Ack_Rank_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Rank_Get(www.text);
			Del_Rank_Get();
		}
	}

	/// <summary>
	/// Sends only KK. The reply runs the callback only when the code is 1000.
	/// </summary>
	public void Req_MnA_Battle_Get(del_Void _del)
	{
		Del_MnA_Battle_Get = _del;
		string url = SetStateURL(NetState.MBG);
		string data = Marshaler_JSON.Write_MnA_Battle_Get( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Battle_Get);
	}
	
	public void Ack_MnA_Battle_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_MnA_Battle_Get(www.text);
			if(recv.code == 1000)
			{
				Del_MnA_Battle_Get();
			}
		}
	}

	/// <summary>
	/// Sends the target's name, grade, level, sales and type, in that order.
	/// </summary>
	public void Req_MnA_Ja_Put(Contractor target, del_Void _del)
	{
		Del_MnA_Ja_Put = _del;
		string url = SetStateURL(NetState.MJP);
		string data = Marshaler_JSON.Write_MnA_Ja_Put( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			target.name, Convert.ToString(target.grade), Convert.ToString(target.level), Convert.ToString(target.sales), Convert.ToString(target.type)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Ja_Put);
	}
	
	public void Ack_MnA_Ja_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnA_Ja_Put(www.text);
			if(Del_MnA_Ja_Put != null) Del_MnA_Ja_Put();
		}
	}

	/// <summary>
	/// Removes an entry by name only.
	/// </summary>
	public void Req_MnA_Ja_Del(string name, del_Void _del)
	{
		Del_MnA_Ja_Del = _del;
		string url = SetStateURL(NetState.MJD);
		string data = Marshaler_JSON.Write_MnA_Ja_Del( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, name
			);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Ja_Del);
	}
	
	public void Ack_MnA_Ja_Del(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnA_Ja_Del(www.text);
			Del_MnA_Ja_Del();
		}
	}

	/// <summary>
	/// Fetches the Ja list. It is also sent during login, right after the Mo list request.
	/// </summary>
	public void Req_MnA_Ja_Get()
	{
		string url = SetStateURL(NetState.MJG);
		string data = Marshaler_JSON.Write_MnA_Ja_Get(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Ja_Get);
	}
	
	public void Ack_MnA_Ja_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnA_Ja_Get(www.text);
		}
	}

	/// <summary>
	/// Like Req_MnA_Ja_Put, but the last field is win_lose instead of the target's type.
	/// </summary>
	public void Req_MnA_Mo_Put(Contractor _Target, int win_lose, del_Void _del)
	{
		Del_MnA_Mo_Put = _del;
		string url = SetStateURL(NetState.MMP);
		string data = Marshaler_JSON.Write_MnA_Mo_Put(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			_Target.name, 
			Convert.ToString(_Target.grade), 
			Convert.ToString(_Target.level), 
			Convert.ToString(_Target.sales),
			Convert.ToString(win_lose)
			);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Mo_Put);
	}
	
	public void Ack_MnA_Mo_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnA_Mo_Put(www.text);
			Del_MnA_Mo_Put();
		}
	}

	/// <summary>
	/// Removes an entry by name only.
	/// </summary>
	public void Req_MnA_Mo_Del(string name, del_Void _del)
	{
		Del_MnA_Mo_Del = _del;
		string url = SetStateURL(NetState.MMD);
		string data = Marshaler_JSON.Write_MnA_Mo_Del( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, name
		);

		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Mo_Del);
	}
	
	public void Ack_MnA_Mo_Del(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnA_Mo_Del(www.text);
			Del_MnA_Mo_Del();
		}
	}

	/// <summary>
	/// Fetches the Mo list. It is also sent during login, before the Ja list request.
	/// </summary>
	public void Req_MnA_Mo_Get()
	{
		string url = SetStateURL(NetState.MMG);
		string data = Marshaler_JSON.Write_MnA_Mo_Get(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnA_Mo_Get);
	}
	
	public void Ack_MnA_Mo_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnA_Mo_Get(www.text);
		}
	}

	/// <summary>
	/// The only request here whose body carries no KK, so it can be sent before a company is known.
	/// </summary>
	public void Req_Ver_Get(del_Void _del)
	{
		Del_Ver_Get = _del;
		string url = SetStateURL(NetState.YG);
		string data = Marshaler_JSON.Write_Ver_Get();
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Ver_Get);
	}

	public void Ack_Ver_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Ver_Get(www.text);
			Del_Ver_Get();
		}
	}

	/// <summary>
	/// Every Req_Company_Put_ method posts to the same CP endpoint and differs only in the
	/// Marshaler writer and its field. All except the sales method reply into Ack_Company_Put.
	/// </summary>
	public void Req_Company_Put_Scale()
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_Scale(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString( Singleton<CompanyManager>.Instance.m_MyCompanyInfo.CompanyGrade )
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Company_Put);
	}

	/// <summary>
	/// Sends the next day without changing it locally; for example, Day 12 goes out as "13". The
	/// post passes false as WWWHelper's flag.
	/// </summary>
	public void Req_Company_Put_Day()
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_Day(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString( Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Day + 1)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Company_Put, false);
	}

	/// <summary>
	/// The office value is cast to its int before conversion; for example, an enum value of 3 is
	/// sent as "3".
	/// </summary>
	public void Req_Company_Put_OfficeRank()
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_Office(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString( (int)Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Office)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Company_Put);
	}

	/// <summary>
	/// Sends the current product level. The callback is attached only when this reply arrives,
	/// through del_CP.
	/// </summary>
	public void Req_Company_Put_ProductLevel(del_Void _del)
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_Level(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString( Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel)
			);
		
		// The callback is set as its own reply comes, so a day or quest reply still on its way does not take it.
		Singleton<WWWHelper>.Instance.post(url, data, www => { del_CP = _del; Ack_Company_Put(www); });
	}

	/// <summary>
	/// Sends the tutorial step as a string and registers no callback.
	/// </summary>
	public void Req_Company_Put_Tutorial(int tutorial)
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_Tutorial(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString( tutorial)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Company_Put);
	}

	/// <summary>
	/// Sends the quest index and count as strings and passes false as WWWHelper's flag.
	/// </summary>
	public void Req_Company_Put_Quest(int questindex, int questcount)
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_Quest(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString( questindex),
			Convert.ToString( questcount)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Company_Put, false);
	}

	/// <summary>
	/// Shared reply handler for the CP updates. After reading it runs del_CP only if set and then
	/// clears it, so a stored callback runs at most once.
	/// </summary>
	public void Ack_Company_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Company_Put(www.text);
			if(del_CP != null) 
			{
				del_CP();
				del_CP = null;
			}
		}
	}

	/// <summary>
	/// The sales amount is a long and the other three are ints, all sent as strings. isShow is
	/// forwarded to WWWHelper unchanged.
	/// </summary>
	public void Req_Company_Put_Sales(long sales, int first, int second, int third, bool isShow = false)
	{
		string url = SetStateURL(NetState.CP);
		string data = Marshaler_JSON.Wirte_Company_Put_GoldCash(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString(sales),
			Convert.ToString( first ),
			Convert.ToString( second ),
			Convert.ToString( third ) 
		);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Company_Put_Sales, isShow);
	}
	
	/// <summary>
	/// Order after reading: refresh the GNB, let BackButtonManager check for a pending end-game,
	/// then run del_BYGD once and clear it.
	/// </summary>
	public void Ack_Company_Put_Sales(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Company_Put_GoldCash(www.text);
			Singleton<MainUI>.Instance.Refresh_GNB();
			BackButtonManager.Instance.CheckEndGameAck();
			if(del_BYGD != null) 
			{
				del_BYGD();
				del_BYGD = null;
			}
		}
	}

	/// <summary>
	/// Sends the code as entered. Only code 1000 runs the callback; codes 1090, 1091, 1094, 2011
	/// and 2012 show warnings, and any other code shows nothing.
	/// </summary>
	public void Req_Coupon_Put(string coupon_code, del_Void _del)
	{
		Del_Coupon_Put = _del;
		string url = SetStateURL(NetState.CPP);
		string data = Marshaler_JSON.Wirte_Coupon_Put(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString(coupon_code)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Coupon_Put);
	}

	public void Ack_Coupon_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_Coupon_Put(www.text);
			if(recv.code == 1000)
			{
				Del_Coupon_Put();
			}
			else if(recv.code == 1090)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(71, 77); //만료됨
			}
			else if(recv.code == 1091)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(71, 74); //이미 넣은
			}
			else if(recv.code == 1094)
			{
				// Warning title 71 with message 394; codes 2011 and 2012 share message 417.
				Singleton<PopupManager>.Instance.pop_Warning.Show(71, 394);
			}else if(recv.code == 2011 || recv.code == 2012)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(71, 417);
            }
        }
    }

	/// <summary>
	/// The body is a fixed string, not one built by Marshaler_JSON, and it carries no KK.
	/// </summary>
	public void Req_Fcall(del_Void del)
	{
		Del_Fcall = del;
		string url = SetStateURL(NetState.Fcall);

		string data = "FCALL_KEY_PLACEHOLDER";
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Fcall);
	}

	public void Ack_Fcall(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Fcall(www.text);
			Del_Fcall();
		}
	}

	/// <summary>
	/// Sends the value as a long string, the type as a string and the text unchanged. The reply
	/// runs the callback only if it is set.
	/// </summary>
	public void Req_Invn_Put(long value, int type, string text, del_Void _del)
	{
		Del_Invn_Put = _del;
		string url = SetStateURL(NetState.IVP);
		string data = Marshaler_JSON.Wirte_Invn_Put(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString(value),Convert.ToString(type),text
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Invn_Put);
	}

	public void Ack_Invn_Put(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Invn_Put(www.text);
			if(Del_Invn_Put != null)
			{
				Del_Invn_Put();
			}
		}
	}

	/// <summary>
	/// Fetches with KK only; the reply runs the callback after Read_Invn_Get.
	/// </summary>
	public void Req_Invn_Get(del_Void _del)
	{
		Del_Invn_Get = _del;
		string url = SetStateURL(NetState.IVG);
		string data = Marshaler_JSON.Wirte_Invn_Get(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Invn_Get);
	}

	public void Ack_Invn_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Invn_Get(www.text);
			Del_Invn_Get();
		}
	}

	/// <summary>
	/// Deletes by the given pk, sent as a string.
	/// </summary>
	public void Req_Invn_Del(int pk, del_Void _del)
	{
		Del_Invn_Del = _del;
		string url = SetStateURL(NetState.IVD);

		string data = Marshaler_JSON.Wirte_Invn_Del(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
			Convert.ToString(pk)
		);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Invn_Del);
	}

	public void Ack_Invn_Del(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Invn_Del(www.text);
			Del_Invn_Del();
		}
	}

	/// <summary>
	/// Sends KK, the product id, the purchase token and a fixed "1".
	/// </summary>
	public void Req_Inapp_Result(string product_id, string purchase_token)
	{
		string url = SetStateURL(NetState.IAP);
		string data = Marshaler_JSON.Wirte_Inapp_Result(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, product_id, purchase_token, "1");
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Inapp_Result);
	}

	/// <summary>
	/// Code 2000 refreshes the GNB and shows message 108. Codes 2001 to 2004 each show their own
	/// failure text, and any other code shows the failure text followed by the code.
	/// </summary>
	public void Ack_Inapp_Result(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_Inapp_Result(www.text);
			if(recv.code == 2000){
				Singleton<MainUI>.Instance.Refresh_GNB();
				Singleton<PopupManager>.Instance.pop_Check.Show(108);
			}else if(recv.code == 2001){
				Singleton<PopupManager>.Instance.pop_Check.Show("결제에 실패하셨습니다\n인앱_사용된 중복 아이템");
			}else if(recv.code == 2002){
				Singleton<PopupManager>.Instance.pop_Check.Show("결제에 실패하셨습니다\n인앱_DB추가 실패");
			}else if(recv.code == 2003){
				Singleton<PopupManager>.Instance.pop_Check.Show("결제에 실패하셨습니다\n인앱_비정상적인 데이타");
			}else if(recv.code == 2004){
				Singleton<PopupManager>.Instance.pop_Check.Show("결제에 실패하셨습니다\n인앱_취소된 상품");
			}else{
				Singleton<PopupManager>.Instance.pop_Check.Show("결제에 실패하셨습니다\n" + recv.code);
			}
		}
	}


	/// <summary>
	/// Sends KK plus the app id, transaction id and receipt in that order.
	/// </summary>
	public void Req_Inapp_Result_One(string appid,string txid,string receipt)
	{
		string url = SetStateURL(NetState.IAP_O);
		string data = Marshaler_JSON.Wirte_Inapp_Result_One(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, appid, txid, receipt);
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Inapp_Result_One);
	}
	
	/// <summary>
	/// Only code 2000 gets a response, a GNB refresh and message 108. Other codes are logged and
	/// nothing is shown.
	/// </summary>
	public void Ack_Inapp_Result_One(WWW www)
	{
		if(www.error != null){
			Debug.Log("Req_Inapp_Result_One => [Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("Req_Inapp_Result_One =>www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_Inapp_Result_One(www.text);
			if(recv.code == 2000){
				Singleton<MainUI>.Instance.Refresh_GNB();
				Singleton<PopupManager>.Instance.pop_Check.Show(108);
			}
		}
	}


	/// <summary>
	/// Sends KK plus the product and the two given ids.
	/// </summary>
	public void Req_Inapp_Result_Culture(string product,string AI, string TI)
	{
		string url = SetStateURL(NetState.IAP_C);
		string data = Marshaler_JSON.Wirte_Inapp_Result_Culture(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, product, AI, TI);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Inapp_Result_Culture);
	}
	
	/// <summary>
	/// As with Ack_Inapp_Result_One, only code 2000 refreshes the GNB and shows message 108.
	/// </summary>
	public void Ack_Inapp_Result_Culture(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_Inapp_Result_Culture(www.text);
			if(recv.code == 2000){
				Singleton<MainUI>.Instance.Refresh_GNB();
				Singleton<PopupManager>.Instance.pop_Check.Show(108);
			}
		}
	}
	/// <summary>
	/// The body is a fixed string with no KK, and the post passes false as WWWHelper's flag.
	/// </summary>
	public void Req_Notice(del_Void _del)
	{
		del_Notice =_del;
		string url = SetStateURL(NetState.NT);
		string data = "머라도날려야한다.";
		Singleton<WWWHelper>.Instance.post(url, data, Ack_Notice, false);
	}
	
	public void Ack_Notice(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Notice(www.text);
			del_Notice();
		}
	}

	/// <summary>
	/// The callback comes first and the new name second.
	/// </summary>
	public void Req_CompanyRename(del_Void _del,string _name)
	{
		del_CC = _del;
		string url = SetStateURL(NetState.CC);
		string data = Marshaler_JSON.Wirte_Rename(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, _name );
		Singleton<WWWHelper>.Instance.post(url, data, Ack_CompanyRename, false);
	}
	public void Ack_CompanyRename(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Recv_Result recv = Marshaler_JSON.Read_Rename(www.text);
			// Code 1000 runs the callback. Code 2013 shows message 90, the same id that
			// Ack_NewCompany uses for code 1011.
			if(recv.code == 1000)
			{
				del_CC();
			}
			else if(recv.code == 2013)
			{
				Singleton<PopupManager>.Instance.pop_Check.Show(90);
			}
		}
	}
	/// <summary>
	/// Builds the same fields as Req_Sawon_Buy except the equip flag and Parts_Body. It also
	/// overwrites findInfo.
	/// </summary>
	public void Req_SawonReset( SawonID id , del_Void _del )
	{
		del_SWReset = _del;
		int min = 0;
		int normal = 1;
		int gacha = 0;
	
		// Same table lookup as in Req_Sawon_Buy. The stats sent come from the table, not from the
		// employee's current values.
		findInfo = Singleton<TableDataManager>.Instance.m_SawonData.Find(r => r.id == id );
		SWST stat = findInfo.SawonStat;
		
		string url = SetStateURL(NetState.SWRE);
		string data = Marshaler_JSON.Wirte_SawonReset(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, Convert.ToString((int)id)
			, Convert.ToString(min), Convert.ToString(normal), Convert.ToString(gacha)
			, Convert.ToString(stat.A_Plan), Convert.ToString(stat.B_Product), Convert.ToString(stat.C_Social), Convert.ToString(stat.D_Sale), Convert.ToString(stat.E_Night));
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_SawonReset, false);
	}

	public void Ack_SawonReset(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			// Only code 1000 runs the callback; other codes end after the read.
			Recv_Result recv = Marshaler_JSON.Read_SawonReset(www.text);
			if(recv.code == 1000)
			{
				del_SWReset();
			}
		}
	}

	/// <summary>
	/// The callback comes first, then the employee id cast to int and the costume id, both sent as
	/// strings.
	/// </summary>
	public void Req_CostumeReinforce( del_Void _del ,SawonID sawon_id ,int cos_id)
	{
		del_RF = _del;
		string url = SetStateURL(NetState.CSUG);
		string data = Marshaler_JSON.Wirte_CostumeReinforce(
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK,
		 	Convert.ToString((int)sawon_id), Convert.ToString(cos_id));

		Singleton<WWWHelper>.Instance.post(url, data, Ack_CostumeReinforce, false);
	}

	public void Ack_CostumeReinforce(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			// Only code 1000 runs the callback.
			Recv_Result recv = Marshaler_JSON.Read_CostumeReinforce(www.text);
			if(recv.code == 1000)
			{
				del_RF();
			}
		}
	}

	/// <summary>
	/// Same range request as Req_Rank_Get, sent to MNAR with its own callback slot.
	/// </summary>
	public void Req_MnaRank_Get(int start, int end, del_Void _del)
	{
		Del_MnaRank_Get = _del;
		string url = SetStateURL(NetState.MNAR);

		string data = Marshaler_JSON.Write_MnaRank_Get( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( start ), Convert.ToString(end));
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_MnaRank_Get);
	}
	
	public void Ack_MnaRank_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_MnaRank_Get(www.text);
			Del_MnaRank_Get();
		}
	}

	/// <summary>
	/// Sends KK and the start and end values as strings.
	/// </summary>
	public void Req_UnionSaleInfo_Get(int start, int end, del_Void _del)
	{
		Del_USI_Get = _del;
		string url = SetStateURL(NetState.USI);

		string data = Marshaler_JSON.Write_UnionSaleInfo_Get( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK, 
			Convert.ToString( start ), 
			Convert.ToString(end));
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_UnionSaleInfo_Get);
	}
	
	public void Ack_UnionSaleInfo_Get(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			// Code 1000 runs the callback. Code 2014 starts the reward branch, and any other code
			// does nothing.
			Recv_Result recv = Marshaler_JSON.Read_UnionSaleInfo_Get(www.text);
			if(recv.code == 1000)
			{
				Del_USI_Get();
			}else if(recv.code == 2014){
				// The "isUnionReward" pref is set to 0 before the branch, so it ends up 0 whether
				// or not the reward request is sent.
				SecurityPlayerPrefs.SetInt("isUnionReward", 0);
				if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.isUnionReword){
					//동맹왕보상
					Req_UnionReword();
				}else{
					// Without the reward flag, message 439 is shown and no further request is
					// sent.
					Singleton<PopupManager>.Instance.pop_Check.Show(439);
				}
				
			}
		}
	}

	/// <summary>
	/// Sends KK only. The reply is handed to Read_Ack_UnionReword with no callback and no code
	/// check.
	/// </summary>
	public void Req_UnionReword()
	{
		string url = SetStateURL(NetState.USR);
		
		string data = Marshaler_JSON.Write_UnionReword( 
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KK);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_UnionReword);
	}
	public void Ack_UnionReword(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			Marshaler_JSON.Read_Ack_UnionReword(www.text);
		}
	}

	/// <summary>
	/// Creates a company and keeps val for the reply, which posts that value as a rank score for
	/// the new account.
	/// </summary>
	public void Req_NewCompany_TEST(string companyname, string email,long val)
	{
		tempSalesValue = val;
		string url = SetStateURL(NetState.NC);
		string data = Marshaler_JSON.Write_NewCompany(companyname, email);
		
		Singleton<WWWHelper>.Instance.post(url, data, Ack_NewCompany_Test);
	}
	
	public void Ack_NewCompany_Test(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("www text:::::::::::::::::" + www.text);
			// Read_NewCompany_TEST returns a user key, or "NONE" when creation failed.
			string useryKey = Marshaler_JSON.Read_NewCompany_TEST(www.text);
			// Any key other than "NONE" is used directly as the user key for TEST_RANK. "NONE"
			// shows message 90, as Ack_NewCompany does for code 1011.
			if(useryKey != "NONE")
			{
				TEST_RANK(useryKey, tempSalesValue);
				
			}
			else
			{
				Singleton<PopupManager>.Instance.pop_Check.Show(90); //이미 존재하는 이메일
			}
		}
	}

	/// <summary>
	/// Uses Write_Rank_Put with the given key instead of the company's KK, and always sends union
	/// "0".
	/// </summary>
	public void TEST_RANK(string userKey, long score)
	{
		string url = SetStateURL(NetState.RP);
		string data = Marshaler_JSON.Write_Rank_Put( 
			userKey, 
			Convert.ToString( score ),
			Convert.ToString(0));
		
		Singleton<WWWHelper>.Instance.post(url, data, TEST_RANK_ACK);
	}
	
	/// <summary>
	/// Only logs; no data is read from a successful reply.
	/// </summary>
	public void TEST_RANK_ACK(WWW www)
	{
		if(www.error != null){
			Debug.Log("[Error] " + www.error);
			return;
		}
		else
		{
			Debug.Log("랭킹용 계정 생성 완료!");
		}
	}
	#endregion
}
