/*
 * Loads pipe-separated text tables from Unity Resources into public lists and dictionaries on one
 * persistent manager, and serves localized strings from one of them. Every loader takes the same
 * path: it loads a TextAsset, splits its text on '\n', stops at the first empty line, splits each
 * row on '|' and reads the fields in fixed column order. An index j advances once per column, so
 * the order of assignments must match the table's columns. Most loaders catch any exception and
 * log only their own name, keeping the rows added before the failure, while the rest let the
 * exception reach the caller. No loader here clears its collection first, so a second call appends
 * the rows again to lists and overwrites same-key entries in dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Gets its Instance accessor from Singleton; Awake writes the language through that accessor
/// rather than through this.
/// </summary>
public class TableDataManager : Singleton<TableDataManager>
{
	#region Common
	/// <summary>
	/// Selects which text column GetLocalizeText returns: kor for KOR, eng for ENG.
	/// </summary>
	public enum Language
	{
		KOR,
		ENG
	}
	
	/// <summary>
	/// Public, so other code may change it after Awake; GetLocalizeText reads it on every call, so
	/// a change takes effect on the next lookup without reloading anything.
	/// </summary>
	public Language currentLanguage;

    /// <summary>
    /// No table is loaded here; each table stays empty until its Load method is called, except the
    /// localizing table, which GetLocalizeText loads on demand.
    /// </summary>
    void Awake()
    {
        // Keeps this object when a new scene loads, so loaded tables and the language choice
        // persist between scenes.
        DontDestroyOnLoad(this);
        // Only Korean is tested: a device set to Japanese, French or any other language gets ENG.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            TableDataManager.Instance.currentLanguage = Language.KOR;
        }
        else
        {
            TableDataManager.Instance.currentLanguage = Language.ENG;
        }
    }
	#endregion

    #region 1_Character_Stat
    /// <summary>
    /// Character rows in file order, one entry per non-empty line before the first blank one.
    /// </summary>
    public List<SawonData> m_SawonData = new List<SawonData>();

    /// <summary>
    /// Reads 29 columns per row; a row with fewer fields throws IndexOutOfRangeException into the
    /// catch below, and any columns beyond the 29th are ignored.
    /// </summary>
    public void Load_Character_Stat()
    {
        try
        {
            // Resources.Load returns null when no asset exists at that path, so a missing file
            // fails at t.text with a NullReferenceException, which the catch logs.
            TextAsset t = Resources.Load("Table/6_Character_Stat", typeof(TextAsset)) as TextAsset;
            // A file ending in a newline produces a final empty string, which the empty-line check
            // treats as the end of the table.
            string[] lines = t.text.Split('\n');

            int index = 0;
            foreach (string line in lines)
            {
                // Break, not continue: a blank line ends the table, so rows after an empty line in
                // the middle are never read.
                if (line == string.Empty) break;

                SawonData data = new SawonData();

                string[] values = line.Split('|');
                index++;

                if (lines.Length < index) break;

                int j = 0;

                // Enum casts are not checked: a number with no matching SawonID member is stored
                // as that raw value.
                data.id = (SawonID)(int.Parse(values[j++]));
                data.Name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.NeedLevel = int.Parse(values[j++]);
                data.Class = (eClass)(int.Parse(values[j++]));
                data.P_Kind = (PrefebKind)(int.Parse(values[j++]));
                data.Rank = (eRank)(int.Parse(values[j++]));
                data.YearCnt = int.Parse(values[j++]);

                // Five stat columns in the order plan, product, social, sale, night.
                data.SawonStat.A_Plan = int.Parse(values[j++]);
                data.SawonStat.B_Product = int.Parse(values[j++]);
                data.SawonStat.C_Social = int.Parse(values[j++]);
                data.SawonStat.D_Sale = int.Parse(values[j++]);
                data.SawonStat.E_Night = int.Parse(values[j++]);
                // Skips one column between the stats and stamina without reading it; removing this
                // step would shift every later field by one column.
                j++;

                data.D_Stamina = int.Parse(values[j++]);

                data.Parts_Head = int.Parse(values[j++]);
                data.Parts_Hair = int.Parse(values[j++]);
                // The six face columns fill Parts_Face keyed by FaceKind, in the order Default,
                // Smile, Surprise, Angry, Sad, Sleepy.
                data.Parts_Face[FaceKind.Default] = int.Parse(values[j++]);
                data.Parts_Face[FaceKind.Smile] = int.Parse(values[j++]);
                data.Parts_Face[FaceKind.Surprise] = int.Parse(values[j++]);
                data.Parts_Face[FaceKind.Angry] = int.Parse(values[j++]);
                data.Parts_Face[FaceKind.Sad] = int.Parse(values[j++]);
                data.Parts_Face[FaceKind.Sleepy] = int.Parse(values[j++]);
                data.Parts_Body = int.Parse(values[j++]);

                data.DefaultMotion = int.Parse(values[j++]);
                data.SpecialMotion = int.Parse(values[j++]);
                data.buyGold = int.Parse(values[j++]);
                data.buyCash = int.Parse(values[j++]);
                data.iconName = values[j++];

                // Added only after every field has parsed, so a row that fails partway is never
                // added, while rows before it stay in the list.
                m_SawonData.Add(data);
            }
        }
        catch
        {
            // Only the method name is logged; the exception and the failing row are discarded, and
            // loading stops at that row.
            Debug.LogError("Load_Character_Stat");
        }
    }

    #endregion
    #region LocalizingT
    /// <summary>
    /// Localizing rows in file order; GetLocalizeText searches this list by each row's index field.
    /// </summary>
    public List<LocalizingT> m_LocalizingData = new List<LocalizingT>();

    /// <summary>
    /// Unlike the other loaders, this one tracks the current row so that the error message can name
    /// it.
    /// </summary>
    public void Load_LocalizingTable()
    {
        // Declared outside the try so the catch can report it; it holds the zero-based row number,
        // so a bad fourth line logs "Error :3  Load_LocalizingTable".
        int index = 0;
        try
        {
            TextAsset t = Resources.Load("Table/LocalizingTable", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int h = 0; h < lines.Length; h++)
            {
                index = h;
                if (lines[h] == string.Empty) break;

                string[] values = lines[h].Split('|');
                LocalizingT data = new LocalizingT();

                int j = 0;

                // The key column must be an integer; a blank or non-numeric key throws and ends
                // loading at that row.
                data.index = int.Parse(values[j++]);

                // Text columns are optional: a row "7" keeps only its index, and "7|text" sets kor
                // but leaves eng at whatever value LocalizingT starts with.
                if (values.Length > 1) data.kor = values[j++];
                if (values.Length > 2) data.eng = values[j++];

                m_LocalizingData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Error :" + index + "  Load_LocalizingTable");
        }
    }

    /// <summary>
    /// Returns the text for nIndex in the current language, or a placeholder string when the key is
    /// not found.
    /// </summary>
    public string GetLocalizeText(int nIndex)
    {
        // Lazy load: the first call made while the list is empty loads the table; if loading fails
        // before any row is added, the list stays empty and every later call tries again.
        if (m_LocalizingData.Count == 0) Load_LocalizingTable();

        // Exists and Find each scan the list from the start, so a lookup costs two linear passes;
        // with duplicate indices, Find returns the first such row in file order.
        if (m_LocalizingData.Exists(r => r.index == nIndex) == false)
        {
            Debug.LogError(nIndex + " : Localizing Data NULL");
            // A missing key logs an error and returns a fixed placeholder, not null.
            return "NULL Data";
        }

        // Example: with currentLanguage ENG and a row whose index is 5 and whose third column is
        // "Hello", GetLocalizeText(5) returns "Hello".
        switch (currentLanguage)
        {
            case Language.KOR:
                return m_LocalizingData.Find(r => r.index == nIndex).kor;
            case Language.ENG:
                return m_LocalizingData.Find(r => r.index == nIndex).eng;
        }

        // Reached only if currentLanguage holds a value that is neither KOR nor ENG, such as an
        // int cast to Language.
        return "Null Data";
    }
    #endregion
    #region 1_Plan01_ProductType

    /// <summary>
    /// Product types in file order.
    /// </summary>
    public List<ProductType> m_ProductType = new List<ProductType>();

    /// <summary>
    /// Five columns per row: id, name, nameLI, productLevel, iconName.
    /// </summary>
    public void Load_ProductTypeTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/1_Plan01_ProductType", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                ProductType data = new ProductType();

                int j = 0;

                data.id = (eProductType)(int.Parse(values[j++]));
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.productLevel = int.Parse(values[j++]);
                data.iconName = values[j++];

                m_ProductType.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_ProductTypeTable");
        }
    }

    #endregion
    #region 2_Plan02_ProductName

    /// <summary>
    /// Products in file order; each one carries nine matching scores.
    /// </summary>
    public List<ProductItem> m_ProductItem = new List<ProductItem>();

    /// <summary>
    /// No try/catch here: a missing file or a malformed row throws to the caller, and rows read
    /// before the bad one stay in the list.
    /// </summary>
    public void Load_ProductItemTable()
    {
        TextAsset t = Resources.Load("Table/2_Plan02_ProductName", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            ProductItem data = new ProductItem();

            int j = 0;

            // Reads 25 columns per row, with iconName last.
            data.id = int.Parse(values[j++]);
            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);
            data.productType_id = (eProductType)(int.Parse(values[j++]));
            data.productLevel = int.Parse(values[j++]);
            data.buyGold = int.Parse(values[j++]);
            data.cancelCost = int.Parse(values[j++]);
            data.productHp = int.Parse(values[j++]);
            data.passbyHP = int.Parse(values[j++]);
            data.openGold = int.Parse(values[j++]);
            data.devScore = int.Parse(values[j++]);

            data.autoTime = int.Parse(values[j++]);
            // Nine consecutive columns append to matchingScore in column order, so
            // matchingScore[0] comes from the first of them and matchingScore[8] from the last.
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));
            data.matchingScore.Add(int.Parse(values[j++]));

            // Two material ids, then Key, then the icon name as the last column read.
            data.material_1 = int.Parse(values[j++]);
            data.material_2 = int.Parse(values[j++]);

            data.Key = int.Parse(values[j++]);

            data.iconName = values[j++];

            m_ProductItem.Add(data);
        }
    }

    #endregion
    #region TargetTable

    /// <summary>
    /// Sell targets in file order.
    /// </summary>
    public List<SellTarget> m_SellTarget = new List<SellTarget>();

    /// <summary>
    /// Five columns: id, name, nameLI, needLevel, iconName; a failure is logged and loading stops
    /// at the bad row.
    /// </summary>
    public void Load_SellTargetTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/3_Plan03_Target", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                SellTarget data = new SellTarget();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.needLevel = int.Parse(values[j++]);
                data.iconName = values[j++];

                m_SellTarget.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_SellTargetTable");
        }
    }

    #endregion
    #region 4-1_Produce01_MaterialList

    /// <summary>
    /// Material entries in file order.
    /// </summary>
    public List<ProductMaterialInfo> m_ProductMaterialInfo = new List<ProductMaterialInfo>();

    /// <summary>
    /// Four columns: id, name, nameLI, iconName.
    /// </summary>
    public void Load_ProductMaterialInfoTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/4-1_Produce01_MaterialList", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                ProductMaterialInfo data = new ProductMaterialInfo();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.iconName = values[j++];

                m_ProductMaterialInfo.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_ProductMaterialInfoTable");
        }
    }
    #endregion
    #region 5_Sale01_SalePlace

    /// <summary>
    /// Sale places in file order.
    /// </summary>
    public List<SellPlace> m_SellPlace = new List<SellPlace>();

    /// <summary>
    /// Reads 13 columns per row, ending with fileName and iconName.
    /// </summary>
    public void Load_SellPlaceTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/5_Sale01_SalePlace", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                SellPlace data = new SellPlace();

                int j = 0;
                data.id = int.Parse(values[j++]);
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);

                // buyType is kept as a raw int here, not cast to an enum.
                data.buyType = int.Parse(values[j++]);
                data.buyGold = int.Parse(values[j++]);
                data.buyCash = int.Parse(values[j++]);
                data.passerby = int.Parse(values[j++]);
                data.EventChar = int.Parse(values[j++]);
                data.infoValue = int.Parse(values[j++]);

                // The info text and its localizing id sit in adjacent columns, in the same way as
                // name and nameLI.
                data.info = values[j++];
                data.infoLI = int.Parse(values[j++]);
                data.fileName = values[j++];
                data.iconName = values[j++];

                m_SellPlace.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_SellPlaceTable");
        }
    }
    #endregion
    #region 6-2_Character_EduCost

    /// <summary>
    /// Keyed by rank; a later row with the same rank id replaces the earlier one.
    /// </summary>
    public Dictionary<eRank, EducationCost> m_EducationCost = new Dictionary<eRank, EducationCost>();

    /// <summary>
    /// Each row holds id, name, nameLI, ten cost columns, then rank-up cost, next rank and two pay
    /// values, 17 columns in all.
    /// </summary>
    public void Load_EducationCostTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/6-2_Character_EduCost", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                EducationCost data = new EducationCost();

                int j = 0;

                data.id = (eRank)(int.Parse(values[j++]));
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);

                // The ten fixed cost columns become a compact list.
                long value = 0;
                for (int h = 0; h < 10; h++)
                {
                    // A blank cell counts as 0 here, unlike the columns after the loop, which
                    // throw on a blank.
                    value = values[j].Equals(string.Empty) ? 0 : long.Parse(values[j]);
                    j++;

                    // Zeros are dropped, so the length of cost is the number of filled columns and
                    // positions shift: cells 100, blank, 300, 0 and then six blanks give cost =
                    // [100, 300], where cost[1] came from the third column.
                    if (value != 0) data.cost.Add(value);
                }

                data.cost_RankUp = long.Parse(values[j++]);
                // nextRank is a plain cast of the column; nothing checks that it names a rank
                // present in this dictionary.
                data.nextRank = (eRank)(int.Parse(values[j++]));
                data.Pay_Rank = long.Parse(values[j++]);
                data.Pay_YearCount = long.Parse(values[j++]);

                // Indexer assignment, not Add, so a duplicate rank overwrites instead of throwing.
                m_EducationCost[data.id] = data;
            }
        }
        catch
        {
            Debug.LogError("Load_EducationCostTable");
        }
    }

    #endregion
    #region 6-1_Character_Class

    /// <summary>
    /// Keyed by class; a duplicate id overwrites the earlier row.
    /// </summary>
    public Dictionary<eClass, CharacterClass> m_CharacterClass = new Dictionary<eClass, CharacterClass>();

    /// <summary>
    /// Eight columns: id, name and six rank-up values; this table has no localizing id column.
    /// </summary>
    public void Load_CharacterClassTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/6-1_Character_Class", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                CharacterClass data = new CharacterClass();

                int j = 0;

                data.id = (eClass)(int.Parse(values[j++]));
                data.name = values[j++];
                data.rankUp_Plan = int.Parse(values[j++]);
                data.rankUp_Product = int.Parse(values[j++]);
                data.rankUp_Social = int.Parse(values[j++]);
                data.rankUp_Sale = int.Parse(values[j++]);
                data.rankUp_Night = int.Parse(values[j++]);
                data.rankUp_HP = int.Parse(values[j++]);

                m_CharacterClass[data.id] = data;
            }
        }
        catch
        {
            Debug.LogError("Load_CharacterClassTable");
        }
    }

    #endregion
    #region 4-2_Produce02_Star

    /// <summary>
    /// Star values, two int columns per row.
    /// </summary>
    public List<StarValue> m_StarValue = new List<StarValue>();

    /// <summary>
    /// Rows go in file order, so a list position is not tied to id.
    /// </summary>
    public void Load_StarCountValue()
    {
        try
        {
            TextAsset t = Resources.Load("Table/4-2_Produce02_Star", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                StarValue data = new StarValue();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.value = int.Parse(values[j++]);

                m_StarValue.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_StarCountValue");
        }
    }

    #endregion
    #region 6-3_Character_HobbyCost

    /// <summary>
    /// Hobbies in file order.
    /// </summary>
    public List<HobbyData> m_HobbyData = new List<HobbyData>();

    /// <summary>
    /// Eleven columns; GoldCost is parsed as long and the other numbers as int.
    /// </summary>
    public void Load_HobbyDataTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/6-3_Character_HobbyCost", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                HobbyData data = new HobbyData();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);

                data.Hobby_Plan = int.Parse(values[j++]);
                data.Hobby_Product = int.Parse(values[j++]);
                data.Hobby_Social = int.Parse(values[j++]);
                data.Hobby_Sale = int.Parse(values[j++]);
                data.Hobby_Night = int.Parse(values[j++]);
                data.HpCost = int.Parse(values[j++]);
                data.GoldCost = long.Parse(values[j++]);
                data.animationName = values[j++];

                m_HobbyData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_HobbyDataTable");
        }
    }

    #endregion
    #region ActionInfo

    /// <summary>
    /// Action rows in file order.
    /// </summary>
    public List<ActionComplexData> m_ActionComplexData = new List<ActionComplexData>();

    /// <summary>
    /// Reads 13 columns per row, the first of which is skipped.
    /// </summary>
    public void Load_ActionComplex()
    {
        try
        {
            TextAsset t = Resources.Load("Table/9_Action_Complex", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            int index = 0;
            foreach (string line in lines)
            {
                if (line == string.Empty) break;

                ActionComplexData data = new ActionComplexData();

                string[] values = line.Split('|');
                index++;

                if (lines.Length < index) break;

                int j = 0;
                // Skips the first column without reading it, so State comes from the second.
                j++;

                data.State = (ActionState)(int.Parse(values[j++]));
                data.ProcessStep = (ActionProcessStep)(int.Parse(values[j++]));
                // Exact text match: "Idle" and "Normal" map to their members, and any other text,
                // blank included, becomes Satisfy.
                data.StateType = values[j].Equals("Idle") ? ActionStateType.Idle : values[j].Equals("Normal") ? ActionStateType.Normal : ActionStateType.Satisfy;
                j++;
                // A blank cell becomes 0 before the cast to ActionCallType.
                data.ConditionType = (ActionCallType)(values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]));
                j++;
                // A blank percent reads as 0.
                data.NormalActionPercent = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                data.AnimName = values[j++];

                // "Sit" and "Stand" map directly; every other value becomes Etc.
                data.ImplementType = values[j].Equals("Sit") ? ActionImplementType.Sit : values[j].Equals("Stand") ? ActionImplementType.Stand : ActionImplementType.Etc;
                j++;

                data.AnimTime = int.Parse(values[j++]);
                // A blank notice becomes -1 cast to ActionNoticeType, which differs from a cell
                // holding 0.
                data.Notice = (ActionNoticeType)(values[j].Equals(string.Empty) ? -1 : int.Parse(values[j]));
                j++;
                // Face and TalkLI must be numbers and a blank in either throws, while Talk may be
                // empty text.
                data.Face = (FaceKind)(int.Parse(values[j++]));
                data.Talk = values[j++];
                data.TalkLI = int.Parse(values[j++]);

                m_ActionComplexData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_ActionComplex");
        }
    }

    #endregion
    #region 6-4_Head_List

    /// <summary>
    /// Head parts in file order.
    /// </summary>
    public List<HeadData> m_HeadData = new List<HeadData>();

    /// <summary>
    /// Four columns: id, gender, name and a Y flag.
    /// </summary>
    public void Load_HeadTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/6-4_Head_List", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                HeadData data = new HeadData();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.gender = (PrefebKind)(int.Parse(values[j++]));
                data.name = values[j++];
                // True only when the cell is exactly "Y"; "y", "N" or a blank give false.
                data.passerbyUse = values[j++].Equals("Y") ? true : false;

                m_HeadData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_HeadTable");
        }
    }

    #endregion
    #region 6-5_Face_List

    /// <summary>
    /// Face parts in file order.
    /// </summary>
    public List<FaceData> m_FaceData = new List<FaceData>();

    /// <summary>
    /// Same four-column layout and Y rule as the head table.
    /// </summary>
    public void Load_FaceTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/6-5_Face_List", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                FaceData data = new FaceData();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.gender = (PrefebKind)(int.Parse(values[j++]));
                data.name = values[j++];
                data.passerbyUse = values[j++].Equals("Y") ? true : false;

                m_FaceData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_FaceTable");
        }
    }

    #endregion
    #region 11_Clothes_List

    /// <summary>
    /// Costumes in file order.
    /// </summary>
    public List<CostumeData> m_CostumeData = new List<CostumeData>();

    /// <summary>
    /// Reads 17 columns per row, with iconName last.
    /// </summary>
    public void Load_CostumeTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/11_Clothes_List", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                CostumeData data = new CostumeData();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);

                data.gender = (PrefebKind)(int.Parse(values[j++]));
                data.Stat.A_Plan = int.Parse(values[j++]);
                data.Stat.B_Product = int.Parse(values[j++]);
                data.Stat.C_Social = int.Parse(values[j++]);
                data.Stat.D_Sale = int.Parse(values[j++]);
                data.Stat.E_Night = int.Parse(values[j++]);
                // totalStat is read from its own column, not summed from the five stats, so
                // editing one stat in the table does not change it.
                data.totalStat = int.Parse(values[j++]);

                // buyType is cast to GoodsType, the same enum as the type column of the cash
                // table.
                data.buyType = (GoodsType)(int.Parse(values[j++]));
                data.buyCost = int.Parse(values[j++]);
                // fileName is parsed as an int here, unlike the text fileName of the sale place
                // table.
                data.fileName = int.Parse(values[j++]);
                data.desc = values[j++];
                data.descLI = int.Parse(values[j++]);
                data.passerbyUse = values[j++].Equals("Y") ? true : false;
                data.iconName = values[j++];

                m_CostumeData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_CostumeTable");
        }
    }

    #endregion
    #region 12_Cash

    /// <summary>
    /// Shop goods in file order.
    /// </summary>
    public List<Goods> m_GoodsData = new List<Goods>();

    /// <summary>
    /// Reads 13 columns per row; the ninth is skipped.
    /// </summary>
    public void Load_GoodsTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/12_Cash", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                Goods data = new Goods();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.type = (GoodsType)(int.Parse(values[j++]));
                data.amount = int.Parse(values[j++]);
                data.bonus = int.Parse(values[j++]);
                data.priceType = (GoodsPriceType)(int.Parse(values[j++]));
                // The table writes decimals with a point, whatever the device's culture.
                data.price = float.Parse(values[j++], System.Globalization.CultureInfo.InvariantCulture);
                // Skips the column after price without reading it.
                j++;
                data.coolTime = int.Parse(values[j++]);
                data.iconName = values[j++];
                data.info = values[j++];
                data.infoLI = int.Parse(values[j++]);

                m_GoodsData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_GoodsTable");
        }
    }

    #endregion
    #region 10_Office
    /// <summary>
    /// Offices in file order.
    /// </summary>
    public List<OfficeData> m_OfficeData = new List<OfficeData>();

    /// <summary>
    /// Reads 16 columns: nine fixed ones, six optional object columns and the image name.
    /// </summary>
    public void Load_OfficeTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/10_Office", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                OfficeData data = new OfficeData();

                int j = 0;

                // The id is cast to eOffice without a check.
                data.id = (eOffice)(int.Parse(values[j++]));
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.sawonCount = int.Parse(values[j++]);
                data.buyGold = int.Parse(values[j++]);
                data.buyCash = int.Parse(values[j++]);
                data.plan = int.Parse(values[j++]);
                data.product = int.Parse(values[j++]);
                data.night = int.Parse(values[j++]);

                // Six columns in the order Kiosk, TV, Pot, IceBox, Printer, Water fill
                // li_openObject; a blank or 0 leaves that type out, so "3||0|5||" stores Kiosk as
                // 3 and IceBox as 5 and nothing else.
                int openValue = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                if (openValue != 0) data.li_openObject[ObjectType.Kiosk] = openValue;

                openValue = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                if (openValue != 0) data.li_openObject[ObjectType.TV] = openValue;

                openValue = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                if (openValue != 0) data.li_openObject[ObjectType.Pot] = openValue;

                openValue = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                if (openValue != 0) data.li_openObject[ObjectType.IceBox] = openValue;

                openValue = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                if (openValue != 0) data.li_openObject[ObjectType.Printer] = openValue;

                openValue = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                if (openValue != 0) data.li_openObject[ObjectType.Water] = openValue;

                // The image name is the last column read.
                data.Img = values[j];
                j++;

                m_OfficeData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_OfficeTable");
        }
    }
    #endregion
    #region Load_ObjectTable

    /// <summary>
    /// Objects in file order.
    /// </summary>
    public List<ObjectData> m_ObjectData = new List<ObjectData>();

    /// <summary>
    /// Reads 19 columns; here Img comes before name, unlike the other tables.
    /// </summary>
    public void Load_ObjectTable()
    {
        try
        {
            TextAsset t = Resources.Load("Table/7_Object_List", typeof(TextAsset)) as TextAsset;
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == string.Empty) break;

                string[] values = lines[i].Split('|');
                ObjectData data = new ObjectData();

                int j = 0;

                data.id = int.Parse(values[j++]);
                data.Img = values[j++];
                data.name = values[j++];
                data.nameLI = int.Parse(values[j++]);
                data.Type = (ObjectType)(int.Parse(values[j++]));
                // Exactly "Y" gives true, and anything else gives false.
                data.Touch = values[j++].Equals("Y") ? true : false;

                // The seven effect columns, from plan through per-score, accept a blank as 0; the
                // cost and grade columns after isBuy do not.
                data.Obj_Plan = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                data.Obj_Produce = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;

                data.Obj_Social = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                data.Obj_Sale = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;

                data.Obj_Time = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;
                data.Obj_Hp = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;

                data.Obj_PerScore = values[j].Equals(string.Empty) ? 0 : int.Parse(values[j]);
                j++;

                data.isBuy = values[j].Equals("Y") ? true : false;
                j++;
                data.buyCash = int.Parse(values[j++]);
                data.buyGold = int.Parse(values[j++]);
                data.Office_Grade = int.Parse(values[j++]);
                data.Desc = values[j++];
                data.iconName = values[j++];

                m_ObjectData.Add(data);
            }
        }
        catch
        {
            Debug.LogError("Load_ObjectTable");
        }
    }

    #endregion
    #region Load_EventTable

    /// <summary>
    /// Events keyed by type; a duplicate id overwrites the earlier row.
    /// </summary>
    public Dictionary<eEventType, EventData> m_EventData = new Dictionary<eEventType, EventData>();

    /// <summary>
    /// No try/catch: a missing file or a bad row throws to the caller, leaving the entries already
    /// stored.
    /// </summary>
    public void Load_EventTable()
    {
        TextAsset t = Resources.Load("Table/8_EventType", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            // Elements of a Split result are never null, so this check works like the empty-string
            // checks elsewhere.
            if (string.IsNullOrEmpty(lines[i])) break;

            string[] values = lines[i].Split('|');
            EventData data = new EventData();

            int j = 0;
            data.id = (eEventType)(int.Parse(values[j++]));
            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);

            data.eventDesc = values[j++];
            data.eventDescLI = int.Parse(values[j++]);

            // eventEffect stays text; nothing here parses it.
            data.eventEffect = values[j++];

            // The last three columns are timing, effect time and effect value.
            data.Timing = (eEventTiming)(int.Parse(values[j++]));
            data.effectTime = int.Parse(values[j++]);
            data.effectValue = int.Parse(values[j++]);

            m_EventData[data.id] = data;
        }
    }

    #endregion
    #region Load_BusinessDataTable

    /// <summary>
    /// Business fair entries in file order.
    /// </summary>
    public List<Event_BusinessData> m_Event_BusinessData = new List<Event_BusinessData>();

    /// <summary>
    /// Reads 17 columns, nameLI, name, price and then 14 reward counts; there is no try/catch.
    /// </summary>
    public void Load_BusinessDataTable()
    {
        TextAsset t = Resources.Load("Table/8-3_Event_BusinessFair", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            Event_BusinessData data = new Event_BusinessData();

            int j = 0;

            // nameLI comes before name in this table, the reverse of most others.
            data.nameLI = int.Parse(values[j++]);
            data.name = values[j++];
            data.price = int.Parse(values[j++]);

            // Each reward column maps, in
            // order, to a fixed BusinessReward key from Gold_1000 up to Cash_15. A zero cell
            // leaves that key out of dic_Reward, and a blank cell throws because it is parsed with
            // int.Parse, not a blank check.
            int value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_1000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_5000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_10000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_30000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_50000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_100000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_250000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_500000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_750000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Gold_1000000] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Cash_3] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Cash_5] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Cash_10] = value;

            value = int.Parse(values[j++]);
            if (value != 0) data.dic_Reward[BusinessReward.Cash_15] = value;

            // Added only after all 14 reward columns have parsed.
            m_Event_BusinessData.Add(data);
        }
    }

    #endregion
    #region Load_EventCompanyTable

    /// <summary>
    /// Company names for the company-of-year event.
    /// </summary>
    public List<Event_CompanyData> m_Event_CompanyData = new List<Event_CompanyData>();

    /// <summary>
    /// Two columns, nameLI then name; there is no try/catch.
    /// </summary>
    public void Load_EventCompanyTable()
    {
        TextAsset t = Resources.Load("Table/8-1_Event_CompanyOfYear_Company", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            Event_CompanyData data = new Event_CompanyData();

            int j = 0;

            data.nameLI = int.Parse(values[j++]);
            data.name = values[j++];

            m_Event_CompanyData.Add(data);
        }
    }

    #endregion
    #region Load_EventProductTable

    /// <summary>
    /// Product names for the same event, with the same two-column layout.
    /// </summary>
    public List<Event_ProductData> m_Event_ProductData = new List<Event_ProductData>();

    public void Load_EventProductTable()
    {
        TextAsset t = Resources.Load("Table/8-2_Event_CompanyofYear_Product", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            Event_ProductData data = new Event_ProductData();

            int j = 0;

            data.nameLI = int.Parse(values[j++]);
            data.name = values[j++];

            m_Event_ProductData.Add(data);
        }
    }

    #endregion
    #region 17_Auto

    /// <summary>
    /// Auto entries in file order.
    /// </summary>
    public List<AutoData> m_AutoData = new List<AutoData>();

    /// <summary>
    /// Nine columns; openGold and lvUpGold are long, type is cast to AutoType and targetId is kept
    /// as a raw int.
    /// </summary>
    public void Load_AutoDataTable()
    {
        TextAsset t = Resources.Load("Table/17_Auto", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            AutoData data = new AutoData();

            int j = 0;

            data.id = int.Parse(values[j++]);
            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);

            data.openGold = long.Parse(values[j++]);
            data.lvUpGold = long.Parse(values[j++]);

            data.maxLv = int.Parse(values[j++]);
            data.iconName = values[j++];

            data.type = (AutoType)(int.Parse(values[j++]));
            data.targetId = int.Parse(values[j++]);

            m_AutoData.Add(data);
        }
    }

    #endregion
    #region 18_Skill

    /// <summary>
    /// Skills in file order.
    /// </summary>
    public List<SkillData> m_SkillData = new List<SkillData>();

    /// <summary>
    /// Eleven columns per row, with iconName last; there is no try/catch.
    /// </summary>
    public void Load_SkillData()
    {
        TextAsset t = Resources.Load("Table/18_Skill", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            SkillData data = new SkillData();

            int j = 0;
            data.skill = (SkillType)(int.Parse(values[j++]));
            data.kind = int.Parse(values[j++]);

            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);
            data.coolTime = int.Parse(values[j++]);
            // Parsed with the invariant culture, so "1.5" reads as one and a half on any device,
            // while "1,5" throws.
            data.value = float.Parse(values[j++], System.Globalization.CultureInfo.InvariantCulture);
            data.keepTime = int.Parse(values[j++]);
            data.openLevel = int.Parse(values[j++]);
            data.Desc = values[j++];
            data.DescLI = int.Parse(values[j++]);

            data.iconName = values[j++];

            m_SkillData.Add(data);
        }
    }

    #endregion
    #region 19_Grade

    /// <summary>
    /// Grades keyed by id; a duplicate id overwrites.
    /// </summary>
    public Dictionary<int, CompanyGrade> m_CompanyGrade = new Dictionary<int, CompanyGrade>();

    /// <summary>
    /// Loads two files in one call: the grade table, then the M&amp;A opening levels into
    /// m_OpenMnAGrade. With no try/catch, a failure in the first file means the second is never
    /// loaded.
    /// </summary>
    public void Load_CompanyGradeTable()
    {
        TextAsset t = Resources.Load("Table/19_CompanyGrade", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            CompanyGrade data = new CompanyGrade();

            int j = 0;

            data.id = int.Parse(values[j++]);
            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);

            data.subMax = int.Parse(values[j++]);
            data.mainMax = int.Parse(values[j++]);
            data.iconName = values[j++];

            m_CompanyGrade[data.id] = data;
        }

        // Reuses t and lines for the second file, whose rows hold id and ProductLevel.
        t = Resources.Load("Table/19-1_OpenMnA", typeof(TextAsset)) as TextAsset;
        lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            OpenMnAGrade data = new OpenMnAGrade();

            int j = 0;

            data.id = int.Parse(values[j++]);
            data.ProductLevel = int.Parse(values[j++]);

            // Appended, so calling this method again repeats these rows, while the grade entries
            // are only overwritten.
            m_OpenMnAGrade.Add(data);
        }
    }

    #endregion
    #region 20_Quest
    /// <summary>
    /// Filled by Load_CompanyGradeTable, not by Load_QuestTable.
    /// </summary>
    public List<OpenMnAGrade> m_OpenMnAGrade = new List<OpenMnAGrade>();

    /// <summary>
    /// Quests in file order.
    /// </summary>
    public List<QuestData> m_QuestData = new List<QuestData>();

    /// <summary>
    /// Eight columns: id, originID, name, nameLI, gold and cash rewards, RepeatType as an int, and
    /// endCount.
    /// </summary>
    public void Load_QuestTable()
    {
        TextAsset t = Resources.Load("Table/20_Quest", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            QuestData data = new QuestData();

            int j = 0;

            data.id = int.Parse(values[j++]);
            data.originID = int.Parse(values[j++]);
            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);
            data.reward_Gold = int.Parse(values[j++]);
            data.reward_Cash = int.Parse(values[j++]);
            data.RepeatType = int.Parse(values[j++]);
            data.endCount = int.Parse(values[j++]);

            m_QuestData.Add(data);
        }
    }

    #endregion
    #region 21_RankReward

    /// <summary>
    /// Rank rewards in file order.
    /// </summary>
    public List<RankReward> m_RankReward = new List<RankReward>();

    /// <summary>
    /// Five int or text columns: id, name, nameLI, value, reward.
    /// </summary>
    public void Load_RankReward()
    {
        TextAsset t = Resources.Load("Table/21_RankReward", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            RankReward data = new RankReward();

            int j = 0;

            data.id = int.Parse(values[j++]);
            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);

            data.value = int.Parse(values[j++]);
            data.reward = int.Parse(values[j++]);

            m_RankReward.Add(data);
        }
    }

    #endregion
    #region 22_AwardReeward

    /// <summary>
    /// Award rewards in file order.
    /// </summary>
    public List<AwardReward> m_AwardReward = new List<AwardReward>();

    /// <summary>
    /// Four int columns, level, popular, best and sales, with no name column.
    /// </summary>
    public void Load_AwardReward()
    {
        TextAsset t = Resources.Load("Table/22_AwardReward", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            AwardReward data = new AwardReward();

            int j = 0;

            data.level = int.Parse(values[j++]);
            data.popular = int.Parse(values[j++]);
            data.best = int.Parse(values[j++]);
            data.sales = int.Parse(values[j++]);

            m_AwardReward.Add(data);
        }
    }

    #endregion
    #region 24_SwearWord

    /// <summary>
    /// Words from the table as raw strings, in file order.
    /// </summary>
    public List<string> m_SwearWord = new List<string>();

    /// <summary>
    /// Two columns per row: an integer, then the word.
    /// </summary>
    public void Load_SwearWord()
    {
        TextAsset t = Resources.Load("Table/24_SwearWord", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            int j = 0;

            // The number is parsed and discarded, so a non-numeric first cell still throws and
            // stops loading; only the second column is kept.
            int.Parse(values[j++]);
            m_SwearWord.Add(values[j++]);
        }
    }

    #endregion
    #region 25_UpgradeCostume

    /// <summary>
    /// Upgrade steps in file order.
    /// </summary>
    public List<UpgradeCostume> m_UpgradeCostume = new List<UpgradeCostume>();

    /// <summary>
    /// Six columns; cost is long and cashCost is int.
    /// </summary>
    public void Load_UpgradeCostume()
    {
        TextAsset t = Resources.Load("Table/25_UpgradeCostume", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            UpgradeCostume data = new UpgradeCostume();

            int j = 0;

            data.plus = int.Parse(values[j++]);
            data.chance = int.Parse(values[j++]);
            data.upStat = int.Parse(values[j++]);
            data.totalUpStat = int.Parse(values[j++]);
            data.cost = long.Parse(values[j++]);
            data.cashCost = int.Parse(values[j++]);

            m_UpgradeCostume.Add(data);
        }
    }

    #endregion
    #region UnionSaleReward

    /// <summary>
    /// Union sale rewards in file order.
    /// </summary>
    public List<UnionSaleReward> m_UnionSaleReward = new List<UnionSaleReward>();

    /// <summary>
    /// Four columns with no id: name, nameLI, reward, then value as a long.
    /// </summary>
    public void Load_UnionSaleReward()
    {
        TextAsset t = Resources.Load("Table/26_UnionSaleReward", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            UnionSaleReward data = new UnionSaleReward();

            int j = 0;

            data.name = values[j++];
            data.nameLI = int.Parse(values[j++]);
            data.reward = int.Parse(values[j++]);
            data.value = long.Parse(values[j++]);

            m_UnionSaleReward.Add(data);
        }
    }

    #endregion
    #region Load_CrossData

    /// <summary>
    /// Cross entries in file order.
    /// </summary>
    public List<CrossData> m_CrossData = new List<CrossData>();

    /// <summary>
    /// Three text columns and nothing is parsed, so only a row with fewer than three fields throws.
    /// </summary>
    public void Load_CrossData()
    {
        TextAsset t = Resources.Load("Table/27_Cross", typeof(TextAsset)) as TextAsset;
        string[] lines = t.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == string.Empty) break;

            string[] values = lines[i].Split('|');
            CrossData data = new CrossData();

            int j = 0;

            data.name = values[j++];
            data.iconName = values[j++];
            data.url = values[j++];

            m_CrossData.Add(data);
        }
    }

    #endregion
}
