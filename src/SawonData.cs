using System.Collections.Generic;

/// <summary>
/// Table row for one staff type. SawonStat and Parts_Face are created empty, so they are never null
/// before loading.
/// </summary>
public class SawonData
{
    public SawonID id;                      // 고유 key
    public string Name;                   // 이름
    public int nameLI;

    public int NeedLevel;               //해금조건
    public eClass Class;                //소속 무공
    public PrefebKind P_Kind;           // 성별
    public eRank Rank;                  // 계급
    public int YearCnt;                 // 근속년수

    /// <summary>
    /// Holds its own SWST instance; use Copy to change it in place.
    /// </summary>
    public SWST SawonStat = new SWST();                   // 능력치

    public int D_Stamina;               // 체력
    public int Parts_Head;              // 파츠_얼굴
    public int Parts_Hair;              // 파츠_머리
    public int Parts_Body;              // 파츠_몸
    public int DefaultMotion;           // 기본동작
    public int SpecialMotion;           // 특수동작

    public int buyGold;                 // 구매가격
    public int buyCash;                 // 구매가격
    
    public Dictionary<FaceKind, int> Parts_Face = new Dictionary<FaceKind, int>();

    public string iconName;
}
