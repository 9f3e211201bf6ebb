/*
 * Converts between the game's request and response objects and the encoded strings exchanged with
 * the server, in both directions. Every Write_ or Wirte_ method fills one request object, turns it
 * into JSON with LitJson, encrypts the UTF-8 bytes through Encrypt and returns them as Base64
 * text. Every Read_ method except Read_Fcall undoes that chain, cuts the text after its last
 * closing brace and parses it into a JsonData tree. Most readers return the server's msg and code
 * in a Recv_Result. Most of them also copy parsed values into the shared m_MyCompanyInfo of the
 * CompanyManager singleton, replacing or merging its lists, so the order in which responses are
 * read decides the state the rest of the game sees.
 */
#define DEBUG_LOG

using UnityEngine;

using System.Text;
using LitJson;

/// <summary>
/// Holds only static methods and an empty constructor, so it keeps no instance state of its own.
/// Callers use it by type name, for example Marshaler_JSON.Write_UserInfo(kk). All the state it
/// changes lives in other singletons and in Encrypt's static fields.
/// </summary>
public class Marshaler_JSON : MonoBehaviour 
{
    /// <summary>
    /// Public parameterless constructor with an empty body; no member below reads or writes
    /// instance fields.
    /// </summary>
    public Marshaler_JSON()
    {
    }

    //! 회원체크
    public static string Write_UserCheck(string email)
    {
        // The email argument is stored under CI, the same key that Write_NewCompany fills and that
        // Read_UserInfo later reads back into Company_Email.
        Send_UserCheck pack = new Send_UserCheck();
        pack.CI = email;

        // Serialization happens only after every field is assigned, so the JSON reflects the
        // finished object and not the order of the assignments above. Every writer in this class
        // follows the same three steps: fill the object, serialize, log and encode.
        string output = LitJson.JsonMapper.ToJson(pack);
        // Writes the plaintext JSON to the Unity console before it is encrypted. Every writer
        // repeats this step except the three in-app result writers, whose payloads carry purchase
        // data and are never logged here.
        Debug.Log("output::::::::::::::::::::::::::" + output);

        // Encodes the JSON as UTF-8 bytes, passes them to Encrypt.EncryptByteArray and
        // Base64-encodes the result, so the return value is ASCII text. Base64 produces 4
        // characters for each started group of 3 bytes; for example, 16 encrypted bytes become a
        // 24-character string. The Read_ methods undo these steps in reverse order: Base64 decode,
        // decrypt, then UTF-8 decode.
        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 신규회원
    public static string Write_NewCompany(string companyname, string email)
    {
        // Sends the company name under CN and the email under CI. Read_NewCompany expects the
        // response to this request and stores the returned KK only when the code equals 1000.
        Send_NewCompany pack = new Send_NewCompany();
        pack.CN = companyname;
        pack.CI = email;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 유저정보 가져오기
    public static string Write_UserInfo(string KK)
    {
        Send_UserInfo pack = new Send_UserInfo();
        // Like most writers here, this one takes a KK argument and copies it unchanged into the
        // request. In this class, only Read_UserCheck and Read_NewCompany store a KK value into
        // m_MyCompanyInfo.
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 집품/비품 구매
    public static string Write_Object_Buy(string KK, string obj_type, string obj_id)
    {
        // The object type goes under SQ and the object id under SP. SP is also the key that
        // Read_Object_Buy and Read_Object_Get read from each GROUPO entry when they rebuild
        // List_Object.
        Send_Object_Buy pack = new Send_Object_Buy();
        pack.KK = KK;
        pack.SQ = obj_type;
        pack.SP = obj_id;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 집품/비품 정보 가져오기
    public static string Write_Object_Get(string KK)
    {
        // Sends only KK. The matching reader replaces List_Object only when the response code is
        // 1000.
        Send_Object_Get pack = new Send_Object_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 코스튬 구매
    public static string Write_Costume_Buy(string KK, string cos_id, string cos_salary_id)
    {
        // The costume id goes under SN and the staff id under SI. Read_Costume_Buy takes that
        // staff id as a separate argument, because it rebuilds the costume list of one SSIF entry
        // chosen by the caller.
        Send_Costume_Buy pack = new Send_Costume_Buy();
        pack.KK = KK;
        pack.SN = cos_id;
        pack.SI = cos_salary_id;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 코스튬 장착
    public static string Write_Costume_Equip(string KK, string salary_id, string costume_equip_id)
    {
        // Sends SI and SK. Read_Costume_Equip reads the same two keys from the response's
        // result_data object: SI selects the staff entry and SK is passed to SetCostume.
        Send_Costume_Equip pack = new Send_Costume_Equip();
        pack.KK = KK;
        pack.SI = salary_id;
        pack.SK = costume_equip_id;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));
        
        return output;
    }

    //! 코스튬 정보 가져오기
    public static string Write_Costume_Get(string KK)
    {
        Send_Costume_Get pack = new Send_Costume_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 자동 구매
    public static string Write_Auto_Buy(string KK, string SR_id)
    {
        // The automation id goes under SR. On code 1000, Read_Auto_Buy rebuilds List_Auto from
        // GROUPU entries keyed by the same SR, each with a level in SS.
        Send_Auto_Buy pack = new Send_Auto_Buy();
        pack.KK = KK;
        pack.SR = SR_id;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 판매장 구매
    public static string Write_SalePlace_Buy(string KK, string zone_id)
    {
        // The zone id goes under SO. On code 1000, Read_SalePlace_Buy rebuilds List_SalePlace as
        // plain integers taken from the SO key of each GROUPZ entry.
        Send_SalePlace_Buy pack = new Send_SalePlace_Buy();
        pack.KK = KK;
        pack.SO = zone_id;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 사원 구매
    public static string Write_Sawon_Buy(string KK, string SI, string SA, string SB, string SC, string SD, string SE, string SF, string SG, string SH, bool equip, string costume_equip_id)
    {
        // Carries the full staff record: the same SI, SA to SH, SJ and SK keys that the readers
        // parse from each GROUPS entry. SJ is a real bool here, so LitJson writes a JSON true or
        // false. The readers turn SJ back into a bool with Convert.ToBoolean on its text, which
        // accepts True or False in any letter case.
        Send_Sawon_Buy pack = new Send_Sawon_Buy();
        pack.KK = KK;
        pack.SI = SI;
        pack.SA = SA;
        pack.SB = SB;
        pack.SC = SC;
        pack.SD = SD;
        pack.SE = SE;
        pack.SF = SF;
        pack.SG = SG;
        pack.SH = SH;
        pack.SJ = equip;
        pack.SK = costume_equip_id;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 사원 근속년 업데이트
    public static string Write_Sawon_Update_Year(string KK, string SI, string SB, string SD, string SE, string SF, string SG, string SH)
    {
        // Sends a partial staff record: SI with SB and SD to SH. SA, SC, SJ and SK are left at
        // their default values, so the server receives only what this update names.
        Send_Sawon_Update_Year pack = new Send_Sawon_Update_Year();
        pack.KK = KK;
        pack.SI = SI;
        pack.SB = SB;
        pack.SD = SD;
        pack.SE = SE;
        pack.SF = SF;
        pack.SG = SG;
        pack.SH = SH;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 사원 계급 업데이트
    public static string Write_Sawon_Update_Rank(string KK, string SI, string SA, string SD, string SE, string SF, string SG, string SH)
    {
        // Sends the partial record for a rank change: SI, SA and SD to SH. SB and SC are not
        // assigned.
        Send_Sawon_Update_Rank pack = new Send_Sawon_Update_Rank();
        pack.KK = KK;
        pack.SI = SI;
        pack.SA = SA;
        pack.SD = SD;
        pack.SE = SE;
        pack.SF = SF;
        pack.SG = SG;
        pack.SH = SH;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 월급날
    public static string Write_Sawon_Payday(string KK, string SI, string SC, string SD, string SE, string SF, string SG, string SH)
    {
        // SC is assigned after the SD to SH fields. This ordering has no effect, because the JSON
        // is built from the completed object. SA and SB are never set here.
        Send_Sawon_Payday pack = new Send_Sawon_Payday();
        pack.KK = KK;
        pack.SI = SI;
        pack.SD = SD;
        pack.SE = SE;
        pack.SF = SF;
        pack.SG = SG;
        pack.SH = SH;
        pack.SC = SC;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 사원장착 업데이트
    public static string Write_Sawon_Update_Equip(string KK, string salary_id, bool equip)
    {
        // Only the staff id and the equip flag are sent. Read_Sawon_Update_Equip then refreshes
        // every GROUPS entry in the response, not just this one staff member.
        Send_Sawon_Update_Equip pack = new Send_Sawon_Update_Equip();
        pack.KK = KK;
        pack.SI = salary_id;
        pack.SJ = equip;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 사원 정보가져오기 
    public static string Write_Sawon_Get(string KK)
    {
        Send_Sawon_Get pack = new Send_Sawon_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 제품 올리기
    public static string Write_Product_Put(string KK, string itemid, string grade)
    {
        // The item id goes under SU and the grade under SV, the first two of the four keys that
        // the readers parse from each GROUPP entry.
        Send_Product_Put pack = new Send_Product_Put();
        pack.KK = KK;
        pack.SU = itemid;
        pack.SV = grade;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 제품 올리기(판매량)
    public static string Write_Product_Put_Sales(string KK, string itemid, string grade, string sales, string sales_count)
    {
        // Adds SW and SX to the two keys of Write_Product_Put. All four values map one-to-one onto
        // the itemId, grade, sales and sales_count fields of SalesInfo in the readers.
        Send_Product_Put_Sales pack = new Send_Product_Put_Sales();
        pack.KK = KK;
        pack.SU = itemid;
        pack.SV = grade;
        pack.SW = sales;
        pack.SX = sales_count;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 제품 정보가져오기 
    public static string Write_Product_Get(string KK)
    {
        Send_Product_Get pack = new Send_Product_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 랭킹 올리기
    public static string Write_Rank_Put(string KK, string sales_price, string AL)
    {
        // The sales figure is sent under CC. On code 1000, Read_Rank_Put does not read CC back; it
        // copies com.TotalSales into Rank_SalePrice. The caller should therefore send the same
        // figure if the two are to agree.
        Send_Rank_Put pack = new Send_Rank_Put();
        pack.KK = KK;
        pack.CC = sales_price;
        pack.AL = AL;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MnA 랭킹 정보가져오기 
    public static string Write_MnaRank_Get(string KK, string limit_start, string limit_end)
    {
        // Builds a Send_Rank_Get request. For the same arguments, Write_Rank_Get and
        // Write_UnionSaleInfo_Get produce exactly the same string, because all three fill the same
        // type with KK, RA and RB.
        Send_Rank_Get pack = new Send_Rank_Get();
        pack.KK = KK;
        pack.RA = limit_start;
        pack.RB = limit_end;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 랭킹 정보가져오기 
    public static string Write_Rank_Get(string KK, string limit_start, string limit_end)
    {
        // RA and RB carry the two limit strings unchanged. Nothing here checks that the start
        // value is below the end value or that either one is numeric.
        Send_Rank_Get pack = new Send_Rank_Get();
        pack.KK = KK;
        pack.RA = limit_start;
        pack.RB = limit_end;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MnA 리스트 가져오기
    public static string Write_MnA_Battle_Get(string KK)
    {
        // Sends only KK. On code 1000, Read_MnA_Battle_Get rebuilds li_BattleInfo from GROUPRT,
        // reading CL, CS, CN and CC for each entry.
        Send_MnA_Battle_Get pack = new Send_MnA_Battle_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MNA 결과 입력
    public static string Write_MnA_Ja_Put(string KK, string CN, string SV, string RL, string SW, string RC)
    {
        // Sends CN, SV, RL, SW and RC with KK. These are the same keys that Read_MnA_Ja_Put and
        // Read_MnA_Ja_Get read from each element of the response's Array when they rebuild
        // li_SubCont.
        Send_MnA_Ja_Put pack = new Send_MnA_Ja_Put();
        pack.KK = KK;
        pack.CN = CN;
        pack.SV = SV;
        pack.RL = RL;
        pack.SW = SW;
        pack.RC = RC;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MNA자회사 삭제
    public static string Write_MnA_Ja_Del(string KK, string com_name)
    {
        // The company name goes under CN. Read_MnA_Ja_Del only returns the result and leaves
        // li_SubCont as it was.
        Send_MnA_Ja_Del pack = new Send_MnA_Ja_Del();
        pack.KK = KK;
        pack.CN = com_name;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MNA자회사 보기 
    public static string Write_MnA_Ja_Get(string KK)
    {
        Send_MnA_Ja_Get pack = new Send_MnA_Ja_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MNA모회사 입력
    public static string Write_MnA_Mo_Put(string KK, string name, string grade, string level, string sales, string win_lose)
    {
        // Uses the same keys as Write_MnA_Ja_Put except that RD replaces RC. The Mo readers read
        // RL, SV, CN and SW from each Array element and ignore RD.
        Send_MnA_Mo_Put pack = new Send_MnA_Mo_Put();
        pack.KK = KK;
        pack.CN = name;
        pack.SV = grade;
        pack.RL = level;
        pack.SW = sales;
        pack.RD = win_lose;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MNA모회사 삭제 
    public static string Write_MnA_Mo_Del(string KK, string com_name)
    {
        Send_MnA_Mo_Del pack = new Send_MnA_Mo_Del();
        pack.KK = KK;
        pack.CN = com_name;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! MNA모회사 보기 
    public static string Write_MnA_Mo_Get(string KK)
    {
        Send_MnA_Mo_Get pack = new Send_MnA_Mo_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 버젼체크
    public static string Write_Ver_Get()
    {
        // No field is assigned, so the JSON holds only the default values of Send_Ver_Get's
        // members. The response is read by Read_Ver_Get, which expects KA and KB at the top level.
        Send_Ver_Get pack = new Send_Ver_Get();
        
        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 사원수를 올리겠습니다. - COMPTUE.
    public static string Wirte_Company_Put_Scale(string KK, string com_scale)
    {
        // Each of the following Wirte_Company_Put_ writers sends KK plus a single value under its
        // own key: CS, CD, CR, CL, CT, or the CF and CG pair. Together they cover the GROUPC keys
        // that Read_UserInfo reads.
        Send_Company_Put_Scale pack = new Send_Company_Put_Scale();
        pack.KK = KK;
        pack.CS = com_scale;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 지금 게임은 몇일차 인가요? - COMPTUE.
    public static string Wirte_Company_Put_Day(string KK, string com_day)
    {
        // The day count goes under CD, the key that Read_UserInfo converts into com.Day.
        Send_Company_Put_Day pack = new Send_Company_Put_Day();
        pack.KK = KK;
        pack.CD = com_day;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 사무실
    public static string Wirte_Company_Put_Office(string KK, string office)
    {
        // The office value goes under CR. Read_UserInfo and Read_Company_Put cast that key to
        // eOffice.
        Send_Company_Put_Office pack = new Send_Company_Put_Office();
        pack.KK = KK;
        pack.CR = office;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 레벨
    public static string Wirte_Company_Put_Level(string KK, string level)
    {
        // The level goes under CL, which Read_UserInfo stores in ProductLevel.
        Send_Company_Put_Level pack = new Send_Company_Put_Level();
        pack.KK = KK;
        pack.CL = level;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 재화
    public static string Wirte_Company_Put_GoldCash(string KK, string cash, string money, string CA, string union_point)
    {
        // Four currency-related values go under AB, AA, CA and AP. Read_Company_Put_GoldCash reads
        // AB, AA and AP from GROUPA and CA from GROUPC. The parameter names cash and money map to
        // AB and AA in this order, so callers must match that order.
        Send_Company_Put_GoldCash pack = new Send_Company_Put_GoldCash();

        pack.KK = KK;
        pack.AB = cash;
        pack.AA = money;
        pack.CA = CA;
        pack.AP = union_point;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 회사튜토리얼을 완료했어요. - COMPTUE.
    public static string Wirte_Company_Put_Tutorial(string KK, string tutorial)
    {
        // The tutorial value goes under CT. Read_UserInfo casts that key to TutorialPrograss.
        Send_Company_Put_Tutorial pack = new Send_Company_Put_Tutorial();
        pack.KK = KK;
        pack.CT = tutorial;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회사정보 업데이트 - 퀘스트 카운트 및 완료 업데이..
    public static string Wirte_Company_Put_Quest(string KK, string questindex, string questcount)
    {
        // The quest index goes under CF and the count under CG. Read_UserInfo loads these keys
        // into TaskOriginID and TaskParam.
        Send_Company_Put_Quest pack = new Send_Company_Put_Quest();
        pack.KK = KK;
        pack.CF = questindex;
        pack.CG = questcount;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 보상요청하기 - 
    public static string Wirte_Coupon_Put(string KK, string coupon_code)
    {
        // The code string goes under RE. On code 1000, Read_Coupon_Put refreshes Money and Cash
        // and records the amounts from GROUPB.
        Send_Coupuon_Put pack = new Send_Coupuon_Put();
        pack.KK = KK;
        pack.RE = coupon_code;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 인벤토리 - 
    public static string Wirte_Invn_Put(string KK, string item_type, string item_count, string text)
    {
        // Sends RH, RI and RJ, the same keys that the inventory readers parse from each GROUPD
        // entry, plus RK, which this request does not set.
        Send_Invn_Put pack = new Send_Invn_Put();
        pack.KK = KK;
        pack.RH = item_type;
        pack.RI = item_count;
        pack.RJ = text;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 인벤토리 - 
    public static string Wirte_Invn_Get(string KK)
    {
        // Sends only KK. On code 1000, Read_Invn_Get replaces List_InvenInfo from GROUPD.
        Send_Invn_Get pack = new Send_Invn_Get();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 인벤토리 - 
    public static string Wirte_Invn_Del(string KK, string pk)
    {
        // The pk argument goes under RK. The readers fill InvenInfo.pk from that key, so a value
        // read earlier from a GROUPD entry can be passed back here.
        Send_Invn_Del pack = new Send_Invn_Del();
        pack.KK = KK;
        pack.RK = pk;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 인앱 결제 결과 요청 - 
    public static string Wirte_Inapp_Result(string KK, string product_id, string purchase_token, string global_type)
    {
        // The product id goes under KM, the purchase token under KL and the type under KT. Unlike
        // most writers, this one and the next two skip the console log of the JSON.
        Send_Inapp_Result pack = new Send_Inapp_Result();
        pack.KK = KK;
        pack.KM = product_id;
        pack.KL = purchase_token;
        pack.KT = global_type;

        string output = LitJson.JsonMapper.ToJson(pack);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 인앱 결제 결과 요청 - 
    public static string Wirte_Inapp_Result_One(string KK, string appid, string txid, string receipt)
    {
        // appid goes under DT, txid under AI and receipt under TI.
        Send_Inapp_Result_One pack = new Send_Inapp_Result_One();
        pack.KK = KK;
        pack.DT = appid;
        pack.AI = txid;
        pack.TI = receipt;

        string output = LitJson.JsonMapper.ToJson(pack);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 인앱 결제 결과 요청 - 
    public static string Wirte_Inapp_Result_Culture(string KK, string product, string appid, string controllCode)
    {
        // The fields are assigned in a different order from the parameters (AI, TI, then GD for
        // product), which has no effect on the output. AI and TI are the same keys that
        // Wirte_Inapp_Result_One uses.
        Send_Inapp_Result_Culture pack = new Send_Inapp_Result_Culture();
        pack.KK = KK;
        pack.AI = appid;
        pack.TI = controllCode;
        pack.GD = product;

        string output = LitJson.JsonMapper.ToJson(pack);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 이름 바꾸기 - 
    public static string Wirte_Rename(string KK, string CN)
    {
        // The new name goes under CN. Read_Rename returns only the result, so Company_Name in
        // m_MyCompanyInfo keeps its old value until another reader, such as Read_Company_Put or
        // Read_UserInfo, loads it.
        Send_Rename pack = new Send_Rename();
        pack.KK = KK;
        pack.CN = CN;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 사원 리셋시키기 - 
    public static string Wirte_SawonReset(string KK, string SI, string SA, string SB, string SC, string SD, string SE, string SF, string SG, string SH)
    {
        // Carries the same SI and SA to SH keys as Write_Sawon_Buy but leaves out SJ and SK.
        Send_SawonReset pack = new Send_SawonReset();
        pack.KK = KK;
        pack.SI = SI;
        pack.SA = SA;
        pack.SB = SB;
        pack.SC = SC;
        pack.SD = SD;
        pack.SE = SE;
        pack.SF = SF;
        pack.SG = SG;
        pack.SH = SH;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 코스튬 강화 요청 - 
    public static string Wirte_CostumeReinforce(string KK, string SI, string SN)
    {
        // The staff id goes under SI and the costume id under SN. Read_CostumeReinforce returns
        // only the result, so costume plus values change locally only when a staff reader runs
        // later.
        Send_CostumeReinforce pack = new Send_CostumeReinforce();
        pack.KK = KK;
        pack.SI = SI;
        pack.SN = SN;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    /// <summary>
    /// Produces the same Send_Rank_Get JSON as Write_Rank_Get and Write_MnaRank_Get for the same
    /// three arguments. Read_UnionSaleInfo_Get expects TA, TO, MY and GROUPRT in the response, or a
    /// BN object when the code is 2014.
    /// </summary>
    public static string Write_UnionSaleInfo_Get(string KK, string limit_start, string limit_end)
    {
        Send_Rank_Get pack = new Send_Rank_Get();
        pack.KK = KK;
        pack.RA = limit_start;
        pack.RB = limit_end;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    /// <summary>
    /// Sends only KK. On code 1000, Read_Ack_UnionReword takes the new UnionPoint and the BF amount
    /// from the response and shows the reward popup.
    /// </summary>
    public static string Write_UnionReword(string KK)
    {
        Send_UnionReword pack = new Send_UnionReword();
        pack.KK = KK;

        string output = LitJson.JsonMapper.ToJson(pack);
        Debug.Log("output::::::::::::::::::::::::::" + output);

        output = System.Convert.ToBase64String(Encrypt.EncryptByteArray(System.Text.Encoding.UTF8.GetBytes(output)));

        return output;
    }

    //! 회원체크
    public static Recv_Result Read_UserCheck(string data)
    {
        // Reverses the writer chain: Base64 text to bytes, Encrypt.DecryptByteArray, then UTF-8
        // bytes to text. System.Convert.FromBase64String throws FormatException if the input is
        // not valid Base64. Every reader below begins with this same line.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));
        // Keeps the text up to and including the last closing brace, so nothing that follows the
        // JSON object reaches the parser. Example: if the decrypted text is the 10-character
        // object {"ST":"3"} followed by two extra characters, the last brace is at index 9 and
        // Substring(0, 10) keeps exactly the object. If there is no brace at all, LastIndexOf
        // returns -1 and the result is an empty string.
        data = data.Substring(0, data.LastIndexOf('}') + 1);
        
        // ToObject returns a JsonData tree. The lookups below index it by key for objects and by
        // position for arrays.
        JsonData jd = LitJson.JsonMapper.ToObject(data);
        
        Recv_Result temp = new Recv_Result();
        temp.msg = jd["result"]["msg"].ToString();
        // ToString on a JsonData number or string returns its text. This lets Convert.ToInt32
        // accept the code whether it arrives as a JSON number or as a quoted string; text that is
        // not numeric throws FormatException.
        temp.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Only the code value 1021 leads to KK being stored. Read_NewCompany stores KK for code
        // 1000 instead, so the two readers are not interchangeable.
        if (temp.code == 1021)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
            com.KK = jd["KK"].ToString();
        }

        return temp;
    }

    //! 신규회원
    public static Recv_Result Read_NewCompany(string data)
    {
        // Same decode, trim and parse steps as Read_UserCheck. Only the code checked before
        // storing KK differs.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));
        data = data.Substring(0, data.LastIndexOf('}') + 1);
        
        JsonData jd = LitJson.JsonMapper.ToObject(data);
        
        Recv_Result temp = new Recv_Result();
        temp.msg = jd["result"]["msg"].ToString();
        temp.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        if (temp.code == 1000)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
            com.KK = jd["KK"].ToString();
        }

        return temp;
    }

    //! 유저정보 가져오기
    public static void Read_UserInfo(string data)
    {
        // Loads the whole company state in one pass and returns nothing, without checking a result
        // code. It reads the groups in this order: GROUPA for currency, GROUPC for the company
        // record, then the GROUPP, GROUPS, GROUPR, GROUPO, GROUPZ and GROUPU collections.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));
        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // AB is parsed as Int64 into Money, while AA and AP are parsed as Int32. A value above
        // 2147483647 in AA or AP therefore throws OverflowException, where the same value in AB
        // would not.
        com.Money = System.Convert.ToInt64(jd["GROUPA"]["AB"].ToString());
        com.Cash = System.Convert.ToInt32(jd["GROUPA"]["AA"].ToString());
        com.UnionPoint = System.Convert.ToInt32(jd["GROUPA"]["AP"].ToString());
       
        com.Company_Email = jd["GROUPC"]["CI"].ToString();
        // KeyPrefix is set to the email string just read, so the two fields hold the same text
        // afterwards.
        com.KeyPrefix = com.Company_Email;
        com.Company_Name = jd["GROUPC"]["CN"].ToString();
        com.ProductLevel = System.Convert.ToInt32(jd["GROUPC"]["CL"].ToString());
        // Casting an int to eOffice accepts any integer, including values with no named eOffice
        // member, so the server value is stored as it is.
        com.Office = (eOffice)System.Convert.ToInt32(jd["GROUPC"]["CR"].ToString());
        com.Key = System.Convert.ToInt32(jd["GROUPC"]["CA"].ToString());
        com.Day = System.Convert.ToInt32(jd["GROUPC"]["CD"].ToString());
        // Convert.ToByte accepts only 0 to 255 and throws OverflowException for anything outside
        // that range; for example, 300 fails.
        com.CompanyGrade = System.Convert.ToByte(jd["GROUPC"]["CS"].ToString());

        com.Win = System.Convert.ToInt32(jd["GROUPC"]["CB"].ToString());
        com.Lose = System.Convert.ToInt32(jd["GROUPC"]["CE"].ToString());

        com.Rank_SalePrice = System.Convert.ToInt64(jd["GROUPC"]["CC"].ToString());

        com.TaskOriginID = System.Convert.ToInt32(jd["GROUPC"]["CF"].ToString());
        com.TaskParam = System.Convert.ToInt32(jd["GROUPC"]["CG"].ToString());

        // Like the eOffice cast above, this cast stores whatever integer CT holds as a
        // TutorialPrograss value.
        com.TutoPrograss = (TutorialPrograss)(System.Convert.ToInt32(jd["GROUPC"]["CT"].ToString()));

        //! 판매정보
        SalesInfo temp = null;
        // List_SalesInfo is the only list this method clears before filling. List_SawonInfo,
        // List_Object, List_SalePlace and List_Auto are appended to, so they contain only this
        // response's entries only if they were empty when the call started.
        com.List_SalesInfo.Clear();
        for (int i = 0; i < jd["GROUPP"].Count; i++)
        {
            temp = new SalesInfo();

            temp.itemId = System.Convert.ToInt32(jd["GROUPP"][i]["SU"].ToString());
            temp.grade = System.Convert.ToInt32(jd["GROUPP"][i]["SV"].ToString());
            temp.sales = System.Convert.ToInt32(jd["GROUPP"][i]["SW"].ToString());
            temp.sales_count = System.Convert.ToInt32(jd["GROUPP"][i]["SX"].ToString());
            com.List_SalesInfo.Add(temp);
        }

        // 사원 정보
        SSIF ssif = null;
        // Each GROUPS entry becomes a new SSIF created from its SI value. Its Rank, YearCnt, Swst
        // stats, HobbyCount, equip flag and SK costume are then set from the entry's remaining
        // keys.
        for (int i = 0; i < jd["GROUPS"].Count; i++)
        {
            ssif = new SSIF((SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString()));

            ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
            ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
            ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
            ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
            ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
            ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
            ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
            ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
            ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
            // SetCostume receives SK before the costume list is filled, and FindCostume runs only
            // after every GROUPIC entry has been added. Every staff-loading reader below keeps
            // this order.
            ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));
            
            // GROUPIC is an array nested in each staff entry. In it, SM becomes pk, SN becomes id
            // and SU becomes plus; SU here means something different from the item id that SU
            // carries in GROUPP entries.
            for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
            {
                Costume costume = new Costume();
                costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
                costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
                costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
                ssif.List_Costume.Add(costume);
            }
            ssif.FindCostume();

            com.List_SawonInfo.Add(ssif);
        }

        //! RANK정보
        com.My_Rank = System.Convert.ToInt32(jd["GROUPR"]["ST"].ToString());

        //! 집품, 비품 
        for (int i = 0; i < jd["GROUPO"].Count; i++)
        {
            // Only the SP id comes from each GROUPO entry; Item_Object builds everything else from
            // that id in its constructor.
            int obj_id = System.Convert.ToInt32(jd["GROUPO"][i]["SP"].ToString());

            Item_Object obj = new Item_Object(obj_id);
            com.List_Object.Add(obj);
        }

        //! 판매장
        for (int i = 0; i < jd["GROUPZ"].Count; i++)
        {
            // Each GROUPZ entry contributes one integer, its SO value, directly to List_SalePlace.
            com.List_SalePlace.Add(System.Convert.ToInt32(jd["GROUPZ"][i]["SO"].ToString()));
        }
        //! 오토
        for (int i = 0; i < jd["GROUPU"].Count; i++)
        {
            // Each GROUPU entry becomes an AutoInfo with Auto_Id from SR and Level from SS.
            AutoInfo auto = new AutoInfo();
            auto.Auto_Id = System.Convert.ToInt32(jd["GROUPU"][i]["SR"].ToString());
            auto.Level = System.Convert.ToInt32(jd["GROUPU"][i]["SS"].ToString());

            com.List_Auto.Add(auto);
        }
    }

    //! 집품/비품 구매
    public static Recv_Result Read_Object_Buy(string data)
    {
        // Returns the parsed result and changes List_Object only when the code is 1000. For any
        // other code, the existing list is left as it was.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

		if(recv_result.code == 1000)
		{
			CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

		    // Clears the list before refilling it, so the result is exactly the GROUPO array of
		    // this response. An empty array leaves List_Object empty.
		    com.List_Object.Clear();

		    //! 집품, 비품 
		    for (int i = 0; i < jd["GROUPO"].Count; i++)
		    {
		        int obj_id = System.Convert.ToInt32(jd["GROUPO"][i]["SP"].ToString());

		        Item_Object obj = new Item_Object(obj_id);
		        com.List_Object.Add(obj);
		    }
		}

        return recv_result;
    }

    //! 집품/비품 정보 가져오기
    public static Recv_Result Read_Object_Get(string data)
    {
        // Has the same body as Read_Object_Buy: on code 1000 it replaces List_Object with the
        // GROUPO ids of this response.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());


		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

		    //! 집품, 비품 
		    com.List_Object.Clear();
		    for (int i = 0; i < jd["GROUPO"].Count; i++)
		    {
		        int obj_id = System.Convert.ToInt32(jd["GROUPO"][i]["SP"].ToString());

		        Item_Object obj = new Item_Object(obj_id);
		        com.List_Object.Add(obj);
		    }
		}
        return recv_result;
    }

    //! 코스튬 구매
    public static Recv_Result Read_Costume_Buy(string data, SawonID sawon_id)
    {
        // sawon_id comes from the caller because the response entries carry no staff id. The
        // costumes are read from GROUPO with the SM, SN and SU keys, not from a nested GROUPIC
        // array.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

			// Find returns the first staff entry with a matching id. That entry must already be in
			// List_SawonInfo when code 1000 arrives, because its costume list is used directly on
			// the next line.
			SSIF sawon_info = com.List_SawonInfo.Find(find => find.id == sawon_id);

		    // Replaces the costume list completely. Unlike the GROUPS readers, this method calls
		    // neither SetCostume nor FindCostume after refilling it.
		    sawon_info.List_Costume.Clear();

			for (int i = 0; i < jd["GROUPO"].Count; i++)
			{
			    Costume costume = new Costume();
			    costume.pk = System.Convert.ToInt32(jd["GROUPO"][i]["SM"].ToString());
			    costume.id = System.Convert.ToInt32(jd["GROUPO"][i]["SN"].ToString());
			    costume.plus = System.Convert.ToInt32(jd["GROUPO"][i]["SU"].ToString());

			    sawon_info.List_Costume.Add(costume);
			}
		}

        return recv_result;
    }

    //! 코스튬 장착
    public static Recv_Result Read_Costume_Equip(string data)
    {
        // On code 1000, takes the staff id and the equipped costume from result_data rather than
        // from a GROUPS array. It then calls SetCostume followed by FindCostume, the same order
        // used elsewhere.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

			SawonID salary_id = (SawonID)System.Convert.ToInt32(jd["result_data"]["SI"].ToString());

			SSIF sawon_info = com.List_SawonInfo.Find(find => find.id == salary_id);

		    sawon_info.SetCostume(System.Convert.ToInt32(jd["result_data"]["SK"].ToString()));
		    sawon_info.FindCostume(); 
		}

        return recv_result;
    }

    //! 코스튬 정보 가져오기
    public static Recv_Result Read_Costume_Get(string data)
    {
        // Returns only the parsed result. No costume data in m_MyCompanyInfo is changed by this
        // response.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        return recv_result;
    }

    //! 자동 구매
    public static Recv_Result Read_Auto_Buy(string data)
    {
        // On code 1000, rebuilds List_Auto from GROUPU with the same SR and SS mapping as
        // Read_UserInfo. Other codes leave the list untouched.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());


		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		    com.List_Auto.Clear();
		
		    for (int i = 0; i < jd["GROUPU"].Count; i++)
		    {
		        AutoInfo auto = new AutoInfo();
		        auto.Auto_Id = System.Convert.ToInt32(jd["GROUPU"][i]["SR"].ToString());
		        auto.Level = System.Convert.ToInt32(jd["GROUPU"][i]["SS"].ToString());
		
		        com.List_Auto.Add(auto);
		    }
		}
        return recv_result;
    }

    //! 판매장 구매
    public static Recv_Result Read_SalePlace_Buy(string data)
    {
        // On code 1000, replaces List_SalePlace with the SO integers of this response; any other
        // code keeps the old list.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());
		
		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		
		    //! 판매장
		    com.List_SalePlace.Clear();
		    for (int i = 0; i < jd["GROUPZ"].Count; i++)
		    {
		        com.List_SalePlace.Add(System.Convert.ToInt32(jd["GROUPZ"][i]["SO"].ToString()));
		    }
		}
        return recv_result;
    }

    //! 사원 구매
    public static Recv_Result Read_Sawon_Buy(string data)
    {
        // Applies the staff data without checking the result code, and merges it rather than
        // replacing the list. For example, if List_SawonInfo holds ids 1 and 2 and the response
        // lists 2 and 3, entry 2 is updated in place, entry 3 is created and appended, and entry 1
        // stays as it was.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            // 사원 정보
            
            for (int i = 0; i < jd["GROUPS"].Count; i++)
            {
                SawonID sawon_id = (SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString());

                // Looks up the staff entry by id; a null result means the id is new, and a fresh
                // SSIF is created for it.
                SSIF ssif = com.List_SawonInfo.Find(find => find.id == sawon_id);
                
                if(ssif == null)
                    ssif = new SSIF(sawon_id); 

                ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
                ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
                ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
                ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
                ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
                ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
                ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
                ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
                ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
                ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));
                
                // Clears the costume list before refilling it, so reading the same response twice
                // does not duplicate costumes.
                ssif.List_Costume.Clear();
                for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
                {
                    Costume costume = new Costume();
                    costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
                    costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
                    costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
                    ssif.List_Costume.Add(costume);
                }
                ssif.FindCostume();

                // Adds the entry only when the list does not already contain it, so an entry found
                // by id above is updated but not appended a second time.
                if (!com.List_SawonInfo.Contains(ssif))
                    com.List_SawonInfo.Add(ssif);
            }

        return recv_result;
    }

    //! 월급날
    public static Recv_Result Read_Sawon_Payday(string data)
    {
        // On code 1000, refreshes each staff entry listed in GROUPS. Unlike Read_Sawon_Buy, it
        // never creates entries: each SI must already exist in List_SawonInfo, because a null from
        // Find would make the next assignment throw.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());


		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		
		    // 사원 정보
		    for (int i = 0; i < jd["GROUPS"].Count; i++)
		    {
		        SawonID sawon_id = (SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString());
		
		        SSIF ssif = com.List_SawonInfo.Find(find => find.id == sawon_id);
		
		        ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
		        ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
		        ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
		        ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
		        ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
		        ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
		        ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
		        ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
		        ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
		        ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));
		
		        ssif.List_Costume.Clear();
		        for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
		        {
		            Costume costume = new Costume();
		            costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
		            costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
		            costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
		            ssif.List_Costume.Add(costume);
		        }
		        ssif.FindCostume();
		    }
		}

        return recv_result;
    }

    //! 연수원 
    public static Recv_Result Read_Sawon_Training(string data)
    {
        // Has the same update body and the same requirement as Read_Sawon_Payday. Every staff id
        // in GROUPS must already be loaded, and nothing changes unless the code is 1000.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		    
		    for (int i = 0; i < jd["GROUPS"].Count; i++)
		    {
		        SawonID sawon_id = (SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString());
		
		        SSIF ssif = com.List_SawonInfo.Find(find => find.id == sawon_id);
		
		        ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
		        ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
		        ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
		        ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
		        ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
		        ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
		        ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
		        ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
		        ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
		        ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));
		
		        ssif.List_Costume.Clear();
		        for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
		        {
		            Costume costume = new Costume();
		            costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
		            costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
		            costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
		            ssif.List_Costume.Add(costume);
		        }
		        ssif.FindCostume();
		    }
		}

        return recv_result;
    }

    //! 지력구매
    public static Recv_Result Read_Sawon_Buy_Mind(string data)
    {
        // Performs the same code-1000 refresh of existing staff entries as Read_Sawon_Payday,
        // including rebuilding each costume list and calling FindCostume last.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

		if(recv_result.code == 1000)
		{
		    CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		    // 사원 정보
		    for (int i = 0; i < jd["GROUPS"].Count; i++)
		    {
		        SawonID sawon_id = (SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString());
		
		        SSIF ssif = com.List_SawonInfo.Find(find => find.id == sawon_id);
		
		        ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
		        ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
		        ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
		        ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
		        ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
		        ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
		        ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
		        ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
		        ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
		        ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));
		
		        ssif.List_Costume.Clear();
		        for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
		        {
		            Costume costume = new Costume();
		            costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
		            costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
		            costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
		            ssif.List_Costume.Add(costume);
		        }
		        ssif.FindCostume();
		    }
		}

        return recv_result;
    }

    //! 사원장착 업데이트
    public static Recv_Result Read_Sawon_Update_Equip(string data)
    {
        // Also refreshes existing staff entries only when the code is 1000, taking every field
        // from GROUPS rather than only the equip flag sent by Write_Sawon_Update_Equip.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        if (recv_result.code == 1000)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            // 사원 정보
            for (int i = 0; i < jd["GROUPS"].Count; i++)
            {
                SawonID sawon_id = (SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString());

                SSIF ssif = com.List_SawonInfo.Find(find => find.id == sawon_id);

                ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
                ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
                ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
                ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
                ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
                ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
                ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
                ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
                ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
                ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));

                ssif.List_Costume.Clear();
                for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
                {
                    Costume costume = new Costume();
                    costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
                    costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
                    costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
                    ssif.List_Costume.Add(costume);
                }
                ssif.FindCostume();
            }
        }

        return recv_result;
    }

    //! 사원 정보 가져오기
    public static Recv_Result Read_Sawon_Get(string data)
    {
        // Replaces the whole staff list whatever the result code is. In contrast, Read_UserInfo
        // appends to it and Read_Sawon_Buy merges into it.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

		data = data.Substring(0, data.LastIndexOf('}')+1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());


            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            // After this Clear, List_SawonInfo holds exactly the GROUPS entries of this response,
            // in the order the server sent them.
            com.List_SawonInfo.Clear();

            // 사원 정보
            for (int i = 0; i < jd["GROUPS"].Count; i++)
            {
                SSIF ssif = new SSIF((SawonID)System.Convert.ToInt32(jd["GROUPS"][i]["SI"].ToString()));

                ssif.Rank = (eRank)System.Convert.ToInt32(jd["GROUPS"][i]["SA"].ToString());
                ssif.YearCnt = System.Convert.ToInt32(jd["GROUPS"][i]["SB"].ToString());
                ssif.Swst.A_Plan = System.Convert.ToInt32(jd["GROUPS"][i]["SD"].ToString());
                ssif.Swst.B_Product = System.Convert.ToInt32(jd["GROUPS"][i]["SE"].ToString());
                ssif.Swst.C_Social = System.Convert.ToInt32(jd["GROUPS"][i]["SF"].ToString());
                ssif.Swst.D_Sale = System.Convert.ToInt32(jd["GROUPS"][i]["SG"].ToString());
                ssif.Swst.E_Night = System.Convert.ToInt32(jd["GROUPS"][i]["SH"].ToString());
                ssif.HobbyCount = System.Convert.ToInt32(jd["GROUPS"][i]["SC"].ToString());
                ssif.m_isEquip = System.Convert.ToBoolean(jd["GROUPS"][i]["SJ"].ToString());
                ssif.SetCostume(System.Convert.ToInt32(jd["GROUPS"][i]["SK"].ToString()));

                for (int k = 0; k < jd["GROUPS"][i]["GROUPIC"].Count; k++)
                {
                    Costume costume = new Costume();
                    costume.pk = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SM"].ToString());
                    costume.id = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SN"].ToString());
                    costume.plus = System.Convert.ToInt32(jd["GROUPS"][i]["GROUPIC"][k]["SU"].ToString());
                    ssif.List_Costume.Add(costume);
                }
                ssif.FindCostume();

                com.List_SawonInfo.Add(ssif);
            }

        return recv_result;
    }


    //! 제품 올리기(판매량) 
    public static Recv_Result Read_Product_Put(string data)
    {
        // Merges sales data by itemId without checking the result code. For example, if the list
        // holds item 5 at grade 1 and the response lists item 5 at grade 2 and item 7, entry 5
        // becomes grade 2, item 7 is appended, and any items missing from the response stay in the
        // list.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // 판매 정보
        for (int i = 0; i < jd["GROUPP"].Count; i++)
        {
            SalesInfo temp = new SalesInfo();
            temp.itemId = System.Convert.ToInt32(jd["GROUPP"][i]["SU"].ToString());
            temp.grade = System.Convert.ToInt32(jd["GROUPP"][i]["SV"].ToString());
            temp.sales = System.Convert.ToInt32(jd["GROUPP"][i]["SW"].ToString());
            temp.sales_count = System.Convert.ToInt32(jd["GROUPP"][i]["SX"].ToString());

            SalesInfo info = com.List_SalesInfo.Find(r => r.itemId == temp.itemId);

            if (info == null)
            {
                com.List_SalesInfo.Add(temp);
            }
            else
            {
                // Copies the four values onto the existing entry instead of swapping it out, so
                // the list keeps its original object for that item.
                info.itemId = temp.itemId;
                info.grade = temp.grade;
                info.sales = temp.sales;
                info.sales_count = temp.sales_count;
            }
        }

        return recv_result;
    }

    //! 제품 올리기(제조 강화 (코인)) 
    public static Recv_Result Read_Product_Put_Upgrade(string data)
    {
        // Performs the same itemId merge as Read_Product_Put, with a star-count check around it
        // that can send an extra inventory request.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        // Reads the star count before the merge so that it can be compared with the count
        // afterwards.
        int beforeStarCount = Singleton<CompanyManager>.Instance.GetCurrentTypeStarCount();
        // 판매 정보
        for (int i = 0; i < jd["GROUPP"].Count; i++)
        {
            SalesInfo temp = new SalesInfo();
            temp.itemId = System.Convert.ToInt32(jd["GROUPP"][i]["SU"].ToString());
            temp.grade = System.Convert.ToInt32(jd["GROUPP"][i]["SV"].ToString());
            temp.sales = System.Convert.ToInt32(jd["GROUPP"][i]["SW"].ToString());
            temp.sales_count = System.Convert.ToInt32(jd["GROUPP"][i]["SX"].ToString());

            SalesInfo info = com.List_SalesInfo.Find(r => r.itemId == temp.itemId);

            if (info == null)
            {
                com.List_SalesInfo.Add(temp);
            }
            else
            {
                info.itemId = temp.itemId;
                info.grade = temp.grade;
                info.sales = temp.sales;
                info.sales_count = temp.sales_count;
           }
        }
        int nextStarCount = Singleton<CompanyManager>.Instance.GetCurrentTypeStarCount();


        // The request is sent only when the count rose during this merge and landed exactly on 36.
        // From 35 to 36 it fires; from 36 to 36 or from 30 to 37 it does not, so one crossing
        // triggers it only once.
        if(beforeStarCount < nextStarCount && nextStarCount == 36)
        {
            // Requests an inventory put with the arguments 0 and 100, the localized text with id
            // 416, and the post popup's GetInven method as the callback.
            Singleton<NetworkManager>.Instance.Req_Invn_Put(0, 100, Singleton<TableDataManager>.Instance.GetLocalizeText(416), Singleton<OfficeUI>.Instance.Popup_Post.GetInven);
        }

        return recv_result;
    }

    //! 제품 정보가져오기 
    public static Recv_Result Read_Product_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // Clears List_SalesInfo and rebuilds it from GROUPP whatever the result code, so an empty
        // GROUPP leaves the list empty.
        com.List_SalesInfo.Clear();
        // 판매 정보
        for (int i = 0; i < jd["GROUPP"].Count; i++)
        {
            SalesInfo temp = new SalesInfo();
            temp.itemId = System.Convert.ToInt32(jd["GROUPP"][i]["SU"].ToString());
            temp.grade = System.Convert.ToInt32(jd["GROUPP"][i]["SV"].ToString());
            temp.sales = System.Convert.ToInt32(jd["GROUPP"][i]["SW"].ToString());
            temp.sales_count = System.Convert.ToInt32(jd["GROUPP"][i]["SX"].ToString());

            com.List_SalesInfo.Add(temp);
        }

        return recv_result;
    }

    //! 랭킹 올리기
    public static Recv_Result Read_Rank_Put(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // On code 1000, Rank_SalePrice is taken from the local TotalSales rather than from any
        // value in the response.
        if(recv_result.code == 1000)
        {
            com.Rank_SalePrice = com.TotalSales;
        }

        // My_Rank is read from the top-level ST key for every code, so the response must contain
        // ST even when the code is not 1000.
        com.My_Rank = System.Convert.ToInt32(jd["ST"].ToString());

        return recv_result;
    }

    //! 랭킹 정보가져오기 
    public static Recv_Result Read_Rank_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        // The returned msg and code are fixed values, with code always 1818, and do not come from
        // the response. Callers cannot learn the server's outcome from this Recv_Result.
        recv_result.msg = "Read_Rank_Get: 결과값이 오지 않는 프로토콜.!";
        recv_result.code = 1818;

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // Rebuilds List_Rank from GROUPRT, storing each entry's CC as an Int64 rank_saleprice.
        com.List_Rank.Clear();
        for (int i = 0; i < jd["GROUPRT"].Count; i++)
        {
            RankInfo temp = new RankInfo();
            temp.rank = System.Convert.ToInt32(jd["GROUPRT"][i]["ST"].ToString());
            temp.com_name = jd["GROUPRT"][i]["CN"].ToString();
            temp.rank_saleprice = System.Convert.ToInt64(jd["GROUPRT"][i]["CC"].ToString());

            com.List_Rank.Add(temp);
        }

        return recv_result;
    }

    //! MNA배틀 리스트 가져오기 
    public static Recv_Result Read_MnA_Battle_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Only code 1000 rebuilds li_BattleInfo. Code 2015 reaches an empty branch and, like every
        // other code, leaves the list as it was.
        if (recv_result.code == 1000)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            com.li_BattleInfo.Clear();
            for (int i = 0; i < jd["GROUPRT"].Count; i++)
            {
                Contractor contractor = new Contractor();
                contractor.level = System.Convert.ToInt32(jd["GROUPRT"][i]["CL"].ToString());
                contractor.grade = System.Convert.ToByte(jd["GROUPRT"][i]["CS"].ToString());
                contractor.name = jd["GROUPRT"][i]["CN"].ToString();
                // Contractor sales are parsed as Int32 here, so a CC value above 2147483647 throws
                // OverflowException.
                contractor.sales = System.Convert.ToInt32(jd["GROUPRT"][i]["CC"].ToString());

                com.li_BattleInfo.Add(contractor);
            }
        }
        else if (recv_result.code == 2015)
        {
            //! 공격승-배틀 4번 참전가능
        }

        return recv_result;
    }

    //! MNA결과 입력
    public static Recv_Result Read_MnA_Ja_Put(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Rebuilds li_SubCont from the top-level Array whatever the result code. Unlike the Mo
        // readers, it also fills each contractor's type from RC.
        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        com.li_SubCont.Clear();
        for (int i = 0; i < jd["Array"].Count; i++)
        {
            Contractor contractor = new Contractor();
            contractor.level = System.Convert.ToInt32(jd["Array"][i]["RL"].ToString());
            contractor.grade = System.Convert.ToByte(jd["Array"][i]["SV"].ToString());
            contractor.name = jd["Array"][i]["CN"].ToString();
            contractor.sales = System.Convert.ToInt32(jd["Array"][i]["SW"].ToString());
            // RC is converted with Convert.ToByte, so it must be between 0 and 255.
            contractor.type = System.Convert.ToByte(jd["Array"][i]["RC"].ToString());

            com.li_SubCont.Add(contractor);
        }

        return recv_result;
    }

    //! MNA자회사 삭제
    public static Recv_Result Read_MnA_Ja_Del(string data)
    {
        // Returns the parsed result only, so li_SubCont keeps its old entries until a Ja put or
        // get response rebuilds it.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        return recv_result;
    }

    //! MNA자회사 보기 
    public static Recv_Result Read_MnA_Ja_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

		data = data.Substring(0, data.LastIndexOf('}')+1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

            // Has the same unconditional rebuild of li_SubCont as Read_MnA_Ja_Put, including the
            // type taken from RC.
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
            com.li_SubCont.Clear();
            for (int i = 0; i < jd["Array"].Count; i++)
            {
                Contractor contractor = new Contractor();
                contractor.level = System.Convert.ToInt32(jd["Array"][i]["RL"].ToString());
                contractor.grade = System.Convert.ToByte(jd["Array"][i]["SV"].ToString());
                contractor.name = jd["Array"][i]["CN"].ToString();
                contractor.sales = System.Convert.ToInt32(jd["Array"][i]["SW"].ToString());
                contractor.type = System.Convert.ToByte(jd["Array"][i]["RC"].ToString());

                com.li_SubCont.Add(contractor);
            }

        return recv_result;
    }

    //! MNA모회사 입력
    public static Recv_Result Read_MnA_Mo_Put(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Rebuilds li_MainCont from Array without checking the code and without reading a type
        // value. Read_MnA_Mo_Del and Read_MnA_Mo_Get below do the same.
        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        com.li_MainCont.Clear();
        for (int i = 0; i < jd["Array"].Count; i++)
        {
            Contractor contractor = new Contractor();
            contractor.level = System.Convert.ToInt32(jd["Array"][i]["RL"].ToString());
            contractor.grade = System.Convert.ToByte(jd["Array"][i]["SV"].ToString());
            contractor.name = jd["Array"][i]["CN"].ToString();
            contractor.sales = System.Convert.ToInt32(jd["Array"][i]["SW"].ToString());

            com.li_MainCont.Add(contractor);
        }

        return recv_result;
    }

    //! MNA모회사 삭제
    public static Recv_Result Read_MnA_Mo_Del(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Unlike Read_MnA_Ja_Del, this reader also rebuilds its contractor list from the Array
        // sent with the response.
        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        com.li_MainCont.Clear();
        for (int i = 0; i < jd["Array"].Count; i++)
        {
            Contractor contractor = new Contractor();
            contractor.level = System.Convert.ToInt32(jd["Array"][i]["RL"].ToString());
            contractor.grade = System.Convert.ToByte(jd["Array"][i]["SV"].ToString());
            contractor.name = jd["Array"][i]["CN"].ToString();
            contractor.sales = System.Convert.ToInt32(jd["Array"][i]["SW"].ToString());

            com.li_MainCont.Add(contractor);
        }

        return recv_result;
    }

    //! MNA모회사 보기 
    public static Recv_Result Read_MnA_Mo_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Has the same unconditional li_MainCont rebuild as Read_MnA_Mo_Put.
        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        com.li_MainCont.Clear();
        for (int i = 0; i < jd["Array"].Count; i++)
        {
            Contractor contractor = new Contractor();
            contractor.level = System.Convert.ToInt32(jd["Array"][i]["RL"].ToString());
            contractor.grade = System.Convert.ToByte(jd["Array"][i]["SV"].ToString());
            contractor.name = jd["Array"][i]["CN"].ToString();
            contractor.sales = System.Convert.ToInt32(jd["Array"][i]["SW"].ToString());

            com.li_MainCont.Add(contractor);
        }

        return recv_result;
    }


    //! 버젼체크
    public static Recv_Result Read_Ver_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();

        // Returns code 1818 with a fixed message whatever the response contains. It then stores
        // the server's KA text and its KB value, parsed as Int32.
        recv_result.msg = "Read_MnA_Balttel_Get: 결과값이 오지 않는 프로토콜.!";
        recv_result.code = 1818;

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        
        com.Server_AppVersion = jd["KA"].ToString();
        com.Server_AppCode = System.Convert.ToInt32(jd["KB"].ToString());

        return recv_result;
    }

    //! 회사정보 업데이트 - 사원수를 올리겠습니다. - COMPTUE.
    public static Recv_Result Read_Company_Put(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();

        // Also returns the fixed 1818 result. It then copies only part of GROUPC (CI, CN, CL, CR,
        // CS, CB, CE) into the company record, leaving fields such as Day, Key and the quest
        // values unchanged.
        recv_result.msg = "Read_MnA_Balttel_Get: 결과값이 오지 않는 프로토콜.!";
        recv_result.code = 1818;

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        com.Company_Email = jd["GROUPC"]["CI"].ToString();
        com.Company_Name = jd["GROUPC"]["CN"].ToString();
        com.ProductLevel = System.Convert.ToInt32(jd["GROUPC"]["CL"].ToString());
        com.Office = (eOffice)(System.Convert.ToInt32(jd["GROUPC"]["CR"].ToString()));
        com.CompanyGrade = System.Convert.ToByte(jd["GROUPC"]["CS"].ToString());

        com.Win = System.Convert.ToInt32(jd["GROUPC"]["CB"].ToString());
        com.Lose = System.Convert.ToInt32(jd["GROUPC"]["CE"].ToString());

        return recv_result;
    }
    //! 회사정보 업데이트 - 재화
    public static Recv_Result Read_Company_Put_GoldCash(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        
        // Returns the fixed 1818 result and takes the currency values from two groups: Money, Cash
        // and UnionPoint from GROUPA, and Key from the CA value in GROUPC.
        recv_result.msg = "Read_Company_Put_GoldCash: 결과값이 오지 않는 프로토콜.!";
        recv_result.code = 1818;
        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        com.Money = System.Convert.ToInt64(jd["GROUPA"]["AB"].ToString());
        com.Cash = System.Convert.ToInt32(jd["GROUPA"]["AA"].ToString());
        com.Key = System.Convert.ToInt32(jd["GROUPC"]["CA"].ToString());
        com.UnionPoint = System.Convert.ToInt32(jd["GROUPA"]["AP"].ToString());

        return recv_result;
    }

    //! 보상요청하기
    public static Recv_Result Read_Coupon_Put(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // On code 1000, refreshes Money and Cash from GROUPA and records the granted amounts from
        // GROUPB, RF as Int64 and RG as Int32, in Reword_Money and Reword_Cash.
        if (recv_result.code == 1000)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            com.Money = System.Convert.ToInt64(jd["GROUPA"]["AB"].ToString());
            com.Cash = System.Convert.ToInt32(jd["GROUPA"]["AA"].ToString());
            com.Reword_Money = System.Convert.ToInt64(jd["GROUPB"]["RF"].ToString());
            com.Reword_Cash = System.Convert.ToInt32(jd["GROUPB"]["RG"].ToString());
        }

        return recv_result;
    }

    //! 어스콜
    public static void Read_Fcall(string data)
    {
        // Receives raw text that is neither decrypted nor parsed. It stores the 16 characters at
        // indices 16 to 31 as Encrypt.encryptKey and those at 48 to 63 as Encrypt.encryptIV. Input
        // shorter than 64 characters makes Substring throw ArgumentOutOfRangeException.
        Encrypt.encryptKey = data.Substring(16, 16);
        Encrypt.encryptIV = data.Substring(48, 16);
    }

    //! 인벤토리 - 
    public static Recv_Result Read_Invn_Put(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // The branch for code 1000 is empty, so this reader changes no state and only returns the
        // result.
        if (recv_result.code == 1000)
        {
        }
        return recv_result;
    }

    //! 인벤토리 - 
    public static Recv_Result Read_Invn_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        if (recv_result.code == 1000)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            // On code 1000, replaces List_InvenInfo with the GROUPD entries, mapping RH to
            // goodsType, RI to amount, RJ to text and RK to pk.
            com.List_InvenInfo.Clear();
            InvenInfo temp = null;

            for (int i = 0; i < jd["GROUPD"].Count; i++)
            {
                temp = new InvenInfo();
                temp.goodsType = System.Convert.ToInt32(jd["GROUPD"][i]["RH"].ToString());
                temp.amount = System.Convert.ToInt32(jd["GROUPD"][i]["RI"].ToString());
                temp.text = jd["GROUPD"][i]["RJ"].ToString();
                temp.pk = System.Convert.ToInt32(jd["GROUPD"][i]["RK"].ToString());

                com.List_InvenInfo.Add(temp);
            }
        }
        return recv_result;
    }

    //! 인벤토리 - 
    public static Recv_Result Read_Invn_Del(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        if (recv_result.code == 1000)
        {
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

            // Rebuilds the inventory list exactly as Read_Invn_Get does, so after a successful
            // delete the local list matches the GROUPD list the server sent back.
            com.List_InvenInfo.Clear();
            InvenInfo temp = null;

            for (int i = 0; i < jd["GROUPD"].Count; i++)
            {
                temp = new InvenInfo();
                temp.goodsType = System.Convert.ToInt32(jd["GROUPD"][i]["RH"].ToString());
                temp.amount = System.Convert.ToInt32(jd["GROUPD"][i]["RI"].ToString());
                temp.text = jd["GROUPD"][i]["RJ"].ToString();
                temp.pk = System.Convert.ToInt32(jd["GROUPD"][i]["RK"].ToString());

                com.List_InvenInfo.Add(temp);
            }
        }
        return recv_result;
    }

    //! 인앱 결제 결과 요청 - 
    public static Recv_Result Read_Inapp_Result(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Only code 2000 updates Money and Cash. Codes 2001 to 2004 each log a fixed error line,
        // any other code returns without a log, and every branch logs through Debug.LogError.
        if (recv_result.code == 2000)
        {
            Debug.LogError("인앱 정상적인데이터 ");
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
            com.Money = System.Convert.ToInt64(jd["GROUPA"]["AB"].ToString());
            com.Cash = System.Convert.ToInt32(jd["GROUPA"]["AA"].ToString());
        }
        else if (recv_result.code == 2001)
        {
            Debug.LogError("인앱_사용된 중복 아이템");
        }
        else if (recv_result.code == 2002)
        {
            Debug.LogError("인앱_DB추가 실패");
        }
        else if (recv_result.code == 2003)
        {
            Debug.LogError("인앱_비정상적인 데이타");
        }
        else if (recv_result.code == 2004)
        {
            Debug.LogError("인앱_취소된 상품");
        }


        return recv_result;
    }

    //! 인앱 결과 내역 하나만
    public static Recv_Result Read_Inapp_Result_One(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Code 2000 refreshes Money and Cash from GROUPA. Any other code logs the code and message
        // together and changes nothing.
        if (recv_result.code == 2000)
        {
            Debug.LogError("인앱 정상적인데이터 ");
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
            com.Money = System.Convert.ToInt64(jd["GROUPA"]["AB"].ToString());
            com.Cash = System.Convert.ToInt32(jd["GROUPA"]["AA"].ToString());
        }
        else
        {
            Debug.LogError("InAppError: " + recv_result.code + " ->" + recv_result.msg);  
        }

        return recv_result;
    }

    //! 인앱 결제  - 구글 new version - 
    public static Recv_Result Read_Inapp_Result_Culture(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        // Handles codes the same way as Read_Inapp_Result_One: on 2000 it updates the two
        // balances, and otherwise it only logs.
        if (recv_result.code == 2000)
        {
            Debug.LogError("인앱 정상적인데이터 ");
            CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
            com.Money = System.Convert.ToInt64(jd["GROUPA"]["AB"].ToString());
            com.Cash = System.Convert.ToInt32(jd["GROUPA"]["AA"].ToString());
        }
        else
        {
            Debug.LogError("InAppError: " + recv_result.code + " ->" + recv_result.msg);
        }

        return recv_result;
    }

    //! 게임 전체 공지
    public static void Read_Notice(string data)
    {
        // Returns nothing and reads no result code. It logs the decrypted text, then replaces
        // List_Notice with the KG string of each GROUPF entry.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        Debug.Log("data : " + data);

        JsonData jd = LitJson.JsonMapper.ToObject(data);

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        com.List_Notice.Clear();
        for (int i = 0; i < jd["GROUPF"].Count; i++)
        {
            com.List_Notice.Add(jd["GROUPF"][i]["KG"].ToString());
        }
    }

    //! 이름 바꾸기 - 
    public static Recv_Result Read_Rename(string data)
    {
        // Logs the decrypted text and returns the result without changing any company state.
        // Read_SawonReset and Read_CostumeReinforce below work the same way.
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        Debug.Log("data : " + data);

        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        return recv_result;
    }

    //! 사원 리셋시키기 - 
    public static Recv_Result Read_SawonReset(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        Debug.Log("data : " + data);

        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        return recv_result;
    }

    //! 코스튬 강화 요청 - 
    public static Recv_Result Read_CostumeReinforce(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        Debug.Log("data : " + data);

        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        return recv_result;
    }

    //! 랭킹 정보가져오기  (MnA)
    public static Recv_Result Read_MnaRank_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();

        // Returns the fixed 1818 result. It stores GROUPR's ST and CC in My_MnARank and Week_Win
        // and rebuilds List_MnARank from GROUPRT.
        recv_result.msg = "Read_Rank_Get: 결과값이 오지 않는 프로토콜.!";
        recv_result.code = 1818;
        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
        com.My_MnARank = System.Convert.ToInt32(jd["GROUPR"]["ST"].ToString());
        com.Week_Win = System.Convert.ToInt32(jd["GROUPR"]["CC"].ToString());
        com.List_MnARank.Clear();
        for (int i = 0; i < jd["GROUPRT"].Count; i++)
        {
            RankInfo temp = new RankInfo();
            temp.rank = System.Convert.ToInt32(jd["GROUPRT"][i]["ST"].ToString());
            temp.com_name = jd["GROUPRT"][i]["CN"].ToString();
            // Here CC is parsed as Int32, while Read_Rank_Get and Read_UnionSaleInfo_Get parse the
            // same key as Int64, so values above 2147483647 throw only in this reader.
            temp.rank_saleprice = System.Convert.ToInt32(jd["GROUPRT"][i]["CC"].ToString());

            com.List_MnARank.Add(temp);
        }

        return recv_result;
    }


    //! 연합 랭킹
    public static Recv_Result Read_UnionSaleInfo_Get(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // On code 1000, loads the goal, current and own totals from the top-level TA, TO and MY
        // keys as Int64, then rebuilds the union's li_Rank from GROUPRT.
        if (recv_result.code == 1000)
        {
            com.UnionInfo.goalGold = System.Convert.ToInt64(jd["TA"].ToString());
            com.UnionInfo.currentGold = System.Convert.ToInt64(jd["TO"].ToString());
            com.UnionInfo.mySales = System.Convert.ToInt64(jd["MY"].ToString());

            com.UnionInfo.li_Rank.Clear();

            for (int i = 0; i < jd["GROUPRT"].Count; i++)
            {
                RankInfo temp = new RankInfo();
                temp.rank = System.Convert.ToInt32(jd["GROUPRT"][i]["ST"].ToString());
                temp.com_name = jd["GROUPRT"][i]["CN"].ToString();
                temp.rank_saleprice = System.Convert.ToInt64(jd["GROUPRT"][i]["CC"].ToString());

                com.UnionInfo.li_Rank.Add(temp);
            }
        }
        else if (recv_result.code == 2014)
        {
            // For code 2014, reads a second result object under BN. It is used only to set
            // isUnionReword, which is true exactly when BN's code is 1000, and is not returned.
            Recv_Result BN = new Recv_Result();
            BN.msg = jd["BN"]["msg"].ToString();
            BN.code = System.Convert.ToInt32(jd["BN"]["code"].ToString());
           
            if (BN.code == 1000)
                com.isUnionReword = true;
            else
                com.isUnionReword = false;
        }

        return recv_result;
    }

    //! 연합 보상 획득
    public static Recv_Result Read_Ack_UnionReword(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result recv_result = new Recv_Result();
        recv_result.msg = jd["result"]["msg"].ToString();
        recv_result.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        CompanyManager.CompanyInfo com = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // On code 1000, refreshes UnionPoint from GROUPA and stores the BF amount in Rework_Upoint
        // before showing the reward popup with that amount.
        if (recv_result.code == 1000)
        {
            com.UnionPoint = System.Convert.ToInt32(jd["GROUPA"]["AP"].ToString());

            com.Rework_Upoint = System.Convert.ToInt32(jd["BF"].ToString());

            // Passes GoodsType.UnionPoint, the number 446, the amount just stored, the localized
            // text with id 447 and a null final argument to the reward popup's Show.
            Singleton<PopupManager>.Instance.pop_RewardPopup.Show(GoodsType.UnionPoint,
                446, com.Rework_Upoint, Singleton<TableDataManager>.Instance.GetLocalizeText(447), null
                );
        }

        return recv_result;
    }

    /// <summary>
    /// Returns the KK text itself when the code is 1000 and the string NONE for any other code,
    /// without touching m_MyCompanyInfo.
    /// </summary>
    public static string Read_NewCompany_TEST(string data)
    {
        data = System.Text.Encoding.UTF8.GetString(Encrypt.DecryptByteArray(System.Convert.FromBase64String(data)));

        data = data.Substring(0, data.LastIndexOf('}') + 1);
        JsonData jd = LitJson.JsonMapper.ToObject(data);

        Recv_Result temp = new Recv_Result();
        temp.msg = jd["result"]["msg"].ToString();
        temp.code = System.Convert.ToInt32(jd["result"]["code"].ToString());

        if (temp.code == 1000)
        {
            return jd["KK"].ToString(); 
        }

        return "NONE";
    }
}
