/*
 * Lists the company's main contracts in a scrollable grid, one MnAContent row per contract.
 * Refresh grows or shrinks the pooled rows to match the current main-contract count, binds each
 * row to its contract and toggles the empty-list label. After activation, a one-frame coroutine
 * repositions the grid and resets the scroll view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MnA_Main : MonoBehaviour {

    public UILabel lb_Empty;

    public UILabel lb_Title;

    public UILabel lb_Desc;

    public UIScrollView sc_View;

    public UIGrid gr_Grid;

    public GameObject go_Content;

    List<MnAContent> li_Contents = new List<MnAContent>();

    public void Init() {
        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(265);
        lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(285);
        lb_Empty.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(286), Singleton<TableDataManager>.Instance.GetLocalizeText(265));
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
        // A positive value means surplus rows: with 5 rows and 3 contracts, count is 2 and the
        // first two rows are destroyed from the front.
        int count = li_Contents.Count - Singleton<CompanyManager>.Instance.GetMnA_MainCount();
        if (count > 0) {
            count = Mathf.Abs(count);
            for (int i = 0; i < count; i++) {
                Destroy(li_Contents[0].gameObject);
                li_Contents.RemoveAt(0);
            }
        }
        else if (count < 0) {
            // A negative gap spawns new rows under the grid, such as 2 new rows when 1 row exists
            // and 3 contracts are held.
            count = Mathf.Abs(count);
            for(int i = 0; i < count; i++) {
                GameObject __Prefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
                MnAContent __Content = __Prefab.GetComponent<MnAContent>();
                li_Contents.Add(__Content);
            }
        }

        for(int i= 0; i < li_Contents.Count; i++) {
            // Relies on li_MainCont holding at least as many entries as GetMnA_MainCount reports,
            // since rows index straight into it.
            li_Contents[i].Init_Main(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_MainCont[i]);
        }

        if(li_Contents.Count == 0) {
            lb_Empty.gameObject.SetActive(true);
        }
        else {
            lb_Empty.gameObject.SetActive(false);
        }
    }

    public void RefreshGrid() {
        // Called after SetActive(true) in Show because Unity cannot start a coroutine on an
        // inactive object.
        StartCoroutine(RG());
    }

    IEnumerator RG()
    {
        // Waiting one frame lets rows removed with Destroy, which Unity completes at the end of
        // the frame, leave the grid before it is laid out again.
        yield return null;

        gr_Grid.Reposition();
        sc_View.ResetPosition();
    }
}
