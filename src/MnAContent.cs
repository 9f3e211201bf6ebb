/*
 * One row of an M&A list, set up by Init_Main as a main contractor row with challenge and delete
 * buttons or by Init_Sub as a sub contractor row with a delete button. The row keeps its
 * Contractor and routes clicks through Onclick. A delete first asks for confirmation in a yes/no
 * popup, then sends a server request whose completion callback updates local state and refreshes
 * the matching list in MnAUI. OpenProductName fills an inactive row with the level it needs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnAContent : MonoBehaviour
{
    private MnAContentType Type = MnAContentType.Main;

    public UISprite sp_Icon;
    public UILabel lb_Name;
    public UILabel lb_Sales;

    public GameObject go_Main;
    public UILabel lb_Challenge;
    public GameObject btn_Challenge;
    public UILabel lb_Delete_Main;
    public UILabel lb_Delete_MainValue;
    public GameObject btn_Delete_Main;

    public GameObject go_Sub;
    public UILabel lb_Delete_Sub;
    public GameObject btn_Delete_Sub;

    public GameObject Active;
    public GameObject DeActive;
    public UILabel lb_Deactive;
    public GameObject go_Lock;

    private Contractor data;

    /// <summary>
    /// A main row is always active; the shown delete cost of 30 matches the key amount checked in
    /// Onclick and charged in Del_MainDelete.
    /// </summary>
    public void Init_Main(Contractor _data)
    {
        Type = MnAContentType.Main;
        data = _data;

        Active.SetActive(true);
        DeActive.SetActive(false);

        go_Main.SetActive(true);
        go_Sub.SetActive(false);

        UIEventListener.Get(btn_Challenge).onClick = Onclick;
        UIEventListener.Get(btn_Delete_Main).onClick = Onclick;

        lb_Challenge.text = Singleton<TableDataManager>.Instance.GetLocalizeText(494);
        lb_Delete_Main.text = Singleton<TableDataManager>.Instance.GetLocalizeText(419);
        lb_Delete_MainValue.text = 30.ToString();

        lb_Name.text = data.name;
        lb_Sales.text = data.sales.ToString("N0");

        sp_Icon.spriteName = Singleton<CompanyManager>.Instance.GetMnA_Icon(data.grade);
    }

    /// <summary>
    /// With null data the row shows its deactivated state and the name, sales and icon labels are
    /// left untouched.
    /// </summary>
    public void Init_Sub(Contractor _data)
    {
        Type = MnAContentType.Sub;
        data = _data;

        go_Main.SetActive(false);
        go_Sub.SetActive(true);

        UIEventListener.Get(btn_Delete_Sub).onClick = Onclick;

        lb_Delete_Sub.text = Singleton<TableDataManager>.Instance.GetLocalizeText(419);

        if (data == null)
        {
            Active.SetActive(false);
            DeActive.SetActive(true);
        }
        else
        {
            Active.SetActive(true);
            DeActive.SetActive(false);
            lb_Name.text = data.name;
            lb_Sales.text = data.sales.ToString("N0");

            sp_Icon.spriteName = Singleton<CompanyManager>.Instance.GetMnA_Icon(data.grade);
        }
    }

    private void Onclick(GameObject go)
    {
        if (btn_Challenge == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            // The target is stored on MnAUI before the start popup opens, so the popup can read
            // which contractor was chosen.
            Singleton<MnAUI>.Instance.MatchingTarget = data;
            Singleton<MnAUI>.Instance.MnAStart.Show();
        }
        else if(btn_Delete_Main == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            // Keys are checked before confirming and charged only once the removal is done, in Del_MainDelete.
            if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Key, 30L))
                return;
            // The confirmation text is formatted with the same 30 key cost.
            Singleton<PopupManager>.Instance.pop_YesNo.Show(Singleton<TableDataManager>.Instance.GetLocalizeText(293),string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(295),30),DeleteMain);
        }
        else if(btn_Delete_Sub == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            // Deleting a sub contractor has no goods check or cost.
            Singleton<PopupManager>.Instance.pop_YesNo.Show(292, 294, DeleteSub);
        }
    }

    private void DeleteSub()
    {
        Singleton<NetworkManager>.Instance.Req_MnA_Ja_Del(data.name,Del_SubDelete);
    }

    private void Del_SubDelete()
    {
        // On server success the sub contractor is removed from the local list before the list and
        // grid are redrawn; the main path only redraws.
        Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_SubCont.Remove(data);
        Singleton<MnAUI>.Instance.SubContUI.Refresh();
        Singleton<MnAUI>.Instance.SubContUI.RefreshGrid();
    }

    private void DeleteMain()
    {
        Singleton<NetworkManager>.Instance.Req_MnA_Mo_Del(data.name,Del_MainDelete);
    }

    private void Del_MainDelete()
    {
        // The 30 keys are taken once the server has removed the contractor.
        Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Key, -30L, false);
        Singleton<MnAUI>.Instance.MainContUI.Refresh();
        Singleton<MnAUI>.Instance.MainContUI.RefreshGrid();
    }

    /// <summary>
    /// nIndex selects an entry of m_OpenMnAGrade; while the player's product level is below its
    /// required level, the label names the product item at that level and the lock shows, otherwise
    /// text 364 is shown without the lock.
    /// </summary>
    public void OpenProductName(int nIndex)
    {
        int ProductLV = Singleton<TableDataManager>.Instance.m_OpenMnAGrade[nIndex].ProductLevel;

        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < ProductLV)
        {
            lb_Deactive.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_ProductItem.Find(r => r.productLevel == ProductLV).nameLI);
            go_Lock.SetActive(true);
        }
        else
        {
            lb_Deactive.text = Singleton<TableDataManager>.Instance.GetLocalizeText(364);
            go_Lock.SetActive(false);
        }
    }
}
