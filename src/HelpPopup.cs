/*
 * Shows a fixed five-row table of grades, star counts and sale percentages, and marks the row that
 * matches the selected type's bonus. Init binds the confirm button and fills every label once,
 * with the star and percent numbers written into the code. Show looks up the TypeTitleInfo for the
 * company's selected type and reparents a marker under the matching row before showing. Init
 * indexes rows 0 to 4, so li_Contents must hold at least five entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpPopup : Popup 
{
    /// <summary>
    /// Marking the struct serializable lets Unity show the li_Contents list in the inspector, with
    /// one row's three labels per entry.
    /// </summary>
    [System.Serializable]
    public struct Contents
    {
        public UILabel lb_Grade;
        public UILabel lb_Star;
        public UILabel lb_Sale;
    }

    public UILabel lb_Title;

    public UILabel lb_Grade;
    public UILabel lb_Star;
    public UILabel lb_Sale;

    /// <summary>
    /// Row order matters: index 0 is the lowest entry and index 4 the highest, and both Init's
    /// values and Show's bonus mapping rely on that order.
    /// </summary>
    public List<Contents> li_Contents = new List<Contents>();

    public GameObject go_Select;

    public GameObject btn_Confirm;
    public UILabel lb_Confirm;
    public UILabel lb_Achieve;

    public void Init()
    {
        UIEventListener.Get(btn_Confirm).onClick = Onclick;

        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText (13);
        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText (270);

        lb_Grade.text = Singleton<TableDataManager>.Instance.GetLocalizeText (408);
        lb_Star.text = Singleton<TableDataManager>.Instance.GetLocalizeText (310);
        lb_Sale.text = Singleton<TableDataManager>.Instance.GetLocalizeText (311);

        // The localized format gets 100 as its only argument.
        lb_Achieve.text = string.Format( Singleton<TableDataManager>.Instance.GetLocalizeText (312) ,100);

        li_Contents[0].lb_Grade.text = Singleton<TableDataManager>.Instance.GetLocalizeText (271);
        // Each star cell is the number, a space and a localized suffix. For example, row 1 shows
        // "15 " followed by that text.
        li_Contents[0].lb_Star.text = 0 + " " + Singleton<TableDataManager>.Instance.GetLocalizeText (53);
        li_Contents[0].lb_Sale.text = 0 + "%";
        
        li_Contents[1].lb_Grade.text = Singleton<TableDataManager>.Instance.GetLocalizeText (272);
        li_Contents[1].lb_Star.text = 15 + " " + Singleton<TableDataManager>.Instance.GetLocalizeText (53);
        li_Contents[1].lb_Sale.text = 5 + "%";
        
        li_Contents[2].lb_Grade.text = Singleton<TableDataManager>.Instance.GetLocalizeText (273);
        li_Contents[2].lb_Star.text = 24 + " " + Singleton<TableDataManager>.Instance.GetLocalizeText (53);
        li_Contents[2].lb_Sale.text = 10 + "%";
        
        li_Contents[3].lb_Grade.text = Singleton<TableDataManager>.Instance.GetLocalizeText (274);
        li_Contents[3].lb_Star.text = 30 + " " + Singleton<TableDataManager>.Instance.GetLocalizeText (53);
        li_Contents[3].lb_Sale.text = 15 + "%";
        
        li_Contents[4].lb_Grade.text = Singleton<TableDataManager>.Instance.GetLocalizeText (275);
        li_Contents[4].lb_Star.text = 36 + " " + Singleton<TableDataManager>.Instance.GetLocalizeText (53);
        li_Contents[4].lb_Sale.text = 25 + "%";
    }

    public override void Show()
    {
        TypeTitleInfo typeTitleInfo = Singleton < CompanyManager >.Instance.GetTypeTitleInfo(Singleton < CompanyManager >.Instance.m_MyCompanyInfo.SelectType.id);

        // Bonus values 0, 50, 100, 150 and 250 map to rows 0 to 4. Any other value leaves
        // go_Select under the parent it had before.
        if (typeTitleInfo.Bonus == 0)
        {
            go_Select.transform.parent = li_Contents[0].lb_Grade.transform.parent;
        }
        else if (typeTitleInfo.Bonus == 50)
        {
            go_Select.transform.parent = li_Contents[1].lb_Grade.transform.parent;
        }
        else if (typeTitleInfo.Bonus == 100)
        {
            go_Select.transform.parent = li_Contents[2].lb_Grade.transform.parent;
        }
        else if (typeTitleInfo.Bonus == 150)
        {
            go_Select.transform.parent = li_Contents[3].lb_Grade.transform.parent;
        }
        else if (typeTitleInfo.Bonus == 250)
        {
            go_Select.transform.parent = li_Contents[4].lb_Grade.transform.parent;
        }

        // The position is set after reparenting, so the marker sits at local offset (226, 0, 0)
        // inside whichever row it joined.
        go_Select.transform.localPosition = new Vector3(226f, 0f, 0f);

        base.Show ();
    }


    void Onclick(GameObject go)
    {
        if(go == btn_Confirm)
        {   
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Hide();
        }
    }


}
