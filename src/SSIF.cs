/*
 * Holds one employee's data: table row, rank, stats, costumes, stamina and desk index. The
 * constructor only finds the SawonData row. SetTableInfo must follow to copy rank, years and stats
 * and to register the default body costume. Final stats add the base stats, the worn costume's
 * table stats and an upgrade bonus from the current costume's plus level. Stamina is capped by a
 * maximum derived from the table and the night stat.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SSIF
{
    public SawonID id;

    public eRank Rank;
    public int YearCnt;
    public int HobbyCount;
    public bool m_isEquip;

    int Costume_id = 0;

    public SawonData SawonTable;
    public CostumeData CostumeTableData;

    public int Stamina;

    Costume CurrentCostumeData;

    public SWST Swst = new SWST();
    public List<Costume> List_Costume = new List<Costume>();

    /// <summary>
    /// -1 means no desk; Office.Desk_Equip_Sawon skips employees with this value.
    /// </summary>
    public int m_DeskIndex = -1;    //자신의 책상 인덱스

    /// <summary>
    /// SawonTable stays null when no table row has this id.
    /// </summary>
    public SSIF(SawonID _id)
    {
        id = _id;
        SawonTable = Singleton<TableDataManager>.Instance.m_SawonData.Find(sawon => { return (sawon.id == id); });
    }

    // 생성자로 테이블 연결
    public void SetTableInfo()
    {
        Rank = SawonTable.Rank;
        YearCnt = SawonTable.YearCnt;
        Swst.Copy(SawonTable.SawonStat);
        SetCostume(SawonTable.Parts_Body);
        //Add Costume Data
        Costume Temp_Compare = new Costume();
        Temp_Compare.pk = -1;
        Temp_Compare.id = SawonTable.Parts_Body;
        Temp_Compare.plus = 0;
        List_Costume.Add(Temp_Compare);
        FindCostume();
    }
    public int GetCostume()
    {
        return Costume_id;
    }
    /// <summary>
    /// CostumeTableData is null when no costume row has this id, and GetFinalStat reads its Stat.
    /// </summary>
    public void SetCostume(int cos)
    {
        Costume_id = cos;
        CostumeTableData = Singleton<TableDataManager>.Instance.m_CostumeData.Find(find => { return find.id == Costume_id; });
    }
    /// <summary>
    /// Selects the first owned costume whose id matches the worn one. If none matches, it selects a
    /// fresh body-part entry that is not added to List_Costume.
    /// </summary>
    public void FindCostume()
    {
        Costume Temp_Compare = List_Costume.Find(r => (r.id == Costume_id));
        if (Temp_Compare == null)
        {
            Costume Temp_Costume = new Costume();
            Temp_Costume.pk = -1;
            Temp_Costume.id = SawonTable.Parts_Body;
            Temp_Costume.plus = 0;
            Temp_Compare = Temp_Costume;
        }
        CurrentCostumeData = Temp_Compare;
    }
    public int FindCostumePlus()
    {
        return CurrentCostumeData.plus;
    }
    public void UpgradeCostume()
    {
        // Raises the plus level of the selected entry itself, so the matching List_Costume item
        // changes too when it was found there.
        CurrentCostumeData.plus += 1;
    }
    /// <summary>
    /// Plus level N reads upgrade row N-1, so plus 2 uses m_UpgradeCostume[1]. Plus 0 adds nothing.
    /// </summary>
    public int GetCostume_UpgradeStat()
    {
        // 18.09.14 버그 수정
        if (FindCostumePlus() ==0)
            return 0;

        return Singleton<TableDataManager>.Instance.m_UpgradeCostume[FindCostumePlus() - 1].totalUpStat;
    }

    SWST m_Temp_Stat = new SWST();
    /// <summary>
    /// A_Plan to D_Sale each add the base stat, the costume's stat and the same upgrade bonus;
    /// E_Night is the base value only. With A_Plan 10, costume 3 and bonus 2, A_Plan is 15. The
    /// shared m_Temp_Stat object is returned and overwritten on each call.
    /// </summary>
    public SWST GetFinalStat(bool _buff = true)
    {
        m_Temp_Stat.A_Plan = Swst.A_Plan + CostumeTableData.Stat.A_Plan + GetCostume_UpgradeStat();
        m_Temp_Stat.B_Product = Swst.B_Product + CostumeTableData.Stat.B_Product + GetCostume_UpgradeStat();
        m_Temp_Stat.C_Social = Swst.C_Social + CostumeTableData.Stat.C_Social + GetCostume_UpgradeStat();
        m_Temp_Stat.D_Sale = Swst.D_Sale + CostumeTableData.Stat.D_Sale + GetCostume_UpgradeStat();
        m_Temp_Stat.E_Night = Swst.E_Night;

        return m_Temp_Stat;
    }

    public SWST m_FinalStat = new SWST();
    /// <summary>
    /// Copies the shared result into m_FinalStat so a later GetFinalStat call cannot change it.
    /// </summary>
    public void Calc_FinalStat()
    {
        m_FinalStat.Copy(GetFinalStat());
    }

    /// <summary>
    /// Only values above the maximum are cut; with a maximum of 110, setting 150 stores 110, while
    /// negative values are kept as given.
    /// </summary>
    public void SetStamina(int _stamina)
    {
        Stamina = _stamina;
        int Max = GetMaxStamina();
        if (Stamina > Max)
        {
            Stamina = Max;
        }
    }

    public int GetMaxStamina()
    {
        // Each point of E_Night adds 2 max stamina; with D_Stamina 100 and E_Night 5, the max is 110.
        return SawonTable.D_Stamina + Swst.E_Night * 2;
    }
}
