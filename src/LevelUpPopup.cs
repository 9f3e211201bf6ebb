/*
 * Announces a product level-up by listing what the new level unlocks, typed out gradually through
 * a LabelText. Show builds that list from the current ProductLevel, then shows the popup and plays
 * a sound. Hide advances the tutorial at levels 6 and 12, starts the tutorial and then hides. The
 * skip button finishes the typing, and the confirm button closes the popup.
 */
using UnityEngine;

public class LevelUpPopup : Popup 
{
    /// <summary>
    /// Info is reset and rebuilt by every FindLevelUpContents call, so text from an earlier level
    /// never carries over.
    /// </summary>
    string Info = string.Empty;

    public UILabel lb_Text;
    public UISprite sp_Product;
    
    public GameObject btn_Confirm;
    public UILabel lb_Confirm;
    public GameObject btn_Skip;
    public LabelText lt_Info;

    public void Init()
    {
        UIEventListener.Get(btn_Confirm).onClick = Onclick;
        UIEventListener.Get(btn_Skip).onClick = Onclick;

        lb_Text.text = Singleton<TableDataManager>.Instance.GetLocalizeText(330);
        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);

        // The typing speed is set only here, and Show does not change it.
        lt_Info.TextSpeed = 20;
    }

    public override void Show ()
    {
        // The text is built before base.Show, so the popup appears with the new level's content.
        FindLevelUpContents ();

        base.Show ();
        
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion);
    }

    
    public override void Hide()
    {
        // These checks read the current level rather than a flag, so each Hide at level 6 or 12
        // sets the progress again. StartTutorial runs on every Hide at any level.
        if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel == 6)
        {
            Singleton<TutorialManager>.Instance.SetTutorialProgress(TutorialPrograss.Office);
        }

        if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel == 12)
        {
            Singleton<TutorialManager>.Instance.SetTutorialProgress(TutorialPrograss.MnA);
        }

        Singleton<TutorialManager>.Instance.StartTutorial();
        
        base.Hide();
    }


    /// <summary>
    /// Gathers every unlock tied to the current level into one text. hasLine records whether a line
    /// has been written yet, so a newline goes only between entries, never first. With no matches
    /// the text stays empty.
    /// </summary>
    void FindLevelUpContents()
    {
        Info = string.Empty;
        bool hasLine = false;

        int Level = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel;
        // Each table is searched with Find, so only the first matching row per table adds a line.
        // A second product type at the same level is not listed.
        ProductType productType = Singleton<TableDataManager>.Instance.m_ProductType.Find(r => r.productLevel == Level);

        if (productType != null)
        {
            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(84) + Singleton<TableDataManager>.Instance.GetLocalizeText(productType.nameLI);
            hasLine = true;
        }

        ProductItem productItem = Singleton<TableDataManager>.Instance.m_ProductItem.Find(r =>  r.productLevel == Level);

        if (productItem != null)
        {
            if (hasLine == true)
            {
                Info += "\n";
            }

            // The icon is assigned only when an item matches this level. Otherwise sp_Product
            // keeps whatever sprite an earlier level left.
            sp_Product.spriteName = productItem.iconName;
            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(39) + Singleton<TableDataManager>.Instance.GetLocalizeText(productItem.nameLI);
            hasLine = true;
        }

        SellTarget sellTarget = Singleton<TableDataManager>.Instance.m_SellTarget.Find(r => r.needLevel == Level);

        if (sellTarget != null)
        {
            if (hasLine == true)
            {
                Info += "\n";
            }

            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(91) + Singleton<TableDataManager>.Instance.GetLocalizeText(sellTarget.nameLI);
            hasLine = true;
        }

        // Level 0 adds a fixed localized line with no table lookup. For example, at a level that
        // matches a product type and a skill, Info becomes the product-type line, a newline, then
        // the skill line.
        if (Level == 0)
        {
            if (hasLine == true) 
            {
                Info += "\n";
            }

            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(306);
            hasLine = true;
        }

        //스킬 오픈
        SkillData skillData = Singleton<TableDataManager>.Instance.m_SkillData.Find(r => r.openLevel == Level);
        if (skillData != null)
        {
            if (hasLine == true)
            {
                Info += "\n";
            }
            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(329) + Singleton<TableDataManager>.Instance.GetLocalizeText(skillData.nameLI);
            hasLine = true;
        }

        //새로운 사원 오픈
        SawonData sawonData = Singleton<TableDataManager>.Instance.m_SawonData.Find(r => r.NeedLevel == Level);
        if(sawonData != null)
        {
            if (hasLine == true)
            {
                Info += "\n";
            }
            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(378) + Singleton<TableDataManager>.Instance.GetLocalizeText(sawonData.nameLI);
            hasLine = true;
        }

        //M&A 오픈
        OpenMnAGrade openMnAGrade = Singleton<TableDataManager>.Instance.m_OpenMnAGrade.Find(r => r.ProductLevel == Level );
        if(openMnAGrade != null)
        {
            if( hasLine == true)
            {
                Info += "\n";
            }

            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(390);
            hasLine = true;
        }

        // The whole text is handed over at once, and the LabelText then reveals it at TextSpeed.
        lt_Info.SetText(Info);
    }


    void Onclick(GameObject go)
    {
        if (go == btn_Confirm)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Hide();
        }
        else if (go == btn_Skip)
        {
            // Skip only calls lt_Info.Skip, so the popup stays open.
            lt_Info.Skip();
        }
    }
}
