/*
 * Announces a company grade-up. It shows the grade name and icon from CompanyManager and a line
 * built from the new grade's subMax, typed out through a LabelText. isMnALevelUp is a public flag
 * that Init and Hide clear, and nothing here sets it to true.
 */
using UnityEngine;

public class MnAGradeUpPopup : Popup 
{
    string Info = string.Empty;

    public UISprite sp_Icon;
    public UILabel lb_Name;

    public GameObject btn_Confirm;
    public UILabel lb_Confirm;
    public GameObject btn_Skip;
    public LabelText lt_Info;

    public bool isMnALevelUp = false;

    public void Init()
    {
        UIEventListener.Get(btn_Confirm).onClick = Onclick;
        UIEventListener.Get(btn_Skip).onClick = Onclick;
        
        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);

        lt_Info.TextSpeed = 20;

        isMnALevelUp = false;
    }

    public override void Show()
    {
        lb_Name.text = Singleton<CompanyManager>.Instance.GetMnA_Grade();

        FindOfficeUpContents();

        base.Show();
        
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion);
    }

    public override void Hide()
    {
        isMnALevelUp = false;
        base.Hide();
    }


    void FindOfficeUpContents()
    {
        sp_Icon.spriteName = Singleton<CompanyManager>.Instance.GetMnA_Icon();

        Info = string.Empty;

        // Grade 0 gets an extra localized line first, followed by a newline, before the subMax
        // line.
        if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.CompanyGrade == 0)
        {
            Info += Singleton<TableDataManager>.Instance.GetLocalizeText(308);
            Info += "\n";
        }

        // CompanyGrade is used directly as an index into m_CompanyGrade, so the list needs an
        // entry for every grade the company can hold. That entry's subMax is the format's only
        // argument.
        Info += string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(307), Singleton<TableDataManager>.Instance.m_CompanyGrade[Singleton<CompanyManager>.Instance.m_MyCompanyInfo.CompanyGrade].subMax);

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
            // Skip only completes the typed text, and the popup stays open.
            lt_Info.Skip();
        }
    }
}
