/*
 * Lists the company's sub-contract slots in a scrollable grid, one MnAContent row per slot up to
 * SubContMax. Refresh resizes the pooled rows to that maximum, binds held sub-contracts to the
 * first rows and null to the remaining open slots, and passes each row its index. As in the main
 * list, the grid is repositioned one frame after the panel activates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MnA_Sub : MonoBehaviour {

    public UILabel lb_Empty;

    public UILabel lb_Title;

    public UILabel lb_Desc;

    public UIScrollView sc_View;

    public UIGrid gr_Grid;

    public GameObject go_Content;

    List<MnAContent> li_Contents = new List<MnAContent>();

    public void Init() {
        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(267);
        lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(289);
        lb_Empty.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(286), Singleton<TableDataManager>.Instance.GetLocalizeText(267));
    }

    public void Show() {
        Refresh();

        gameObject.SetActive(true);
        RefreshGrid();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void Refresh() {
        // Rows follow slot capacity, not the number held, so empty slots still get a row; with 6
        // rows and a maximum of 4, the first two rows are destroyed.
        int count = li_Contents.Count - Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SubContMax;
        if (count > 0) {
            count = Mathf.Abs(count);
            for (int i = 0; i < count; i++) {
                Destroy(li_Contents[0].gameObject);
                li_Contents.RemoveAt(0);
            }
        }
        else if (count < 0) {
            count = Mathf.Abs(count);
            for(int i = 0; i < count; i++) {
                GameObject __Prefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
                MnAContent __Content = __Prefab.GetComponent<MnAContent>();
                li_Contents.Add(__Content);
            }
        }

        for(int i= 0; i < li_Contents.Count; i++) {
            // With SubContMax 4 and two held contracts, rows 0 and 1 get those contracts and rows
            // 2 and 3 get null.
            if (i < Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_SubCont.Count)
            {
                li_Contents[i].Init_Sub(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_SubCont[i]);
            }
            else
            {
                li_Contents[i].Init_Sub(null);
            }
            li_Contents [i].OpenProductName (i);
        }

        // The empty label appears only when SubContMax is zero, since held contracts do not change
        // the row count.
        if(li_Contents.Count == 0) {
            lb_Empty.gameObject.SetActive(true);
        }
        else {
            lb_Empty.gameObject.SetActive(false);
        }
    }

    public void RefreshGrid() {
        StartCoroutine(RG());
    }

    IEnumerator RG()
    {
        // The one-frame wait lets destroyed rows leave and new rows settle before the grid lays
        // them out.
        yield return null;

        gr_Grid.Reposition();
        sc_View.ResetPosition();
    }
}
