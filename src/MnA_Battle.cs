/*
 * Drives the MnA battle panel. Init binds the start button and fills the fixed localized captions.
 * Show refreshes the company's icon, grade, win/loss record, contract counts and gold, then
 * activates the panel. Every live value is read again from CompanyManager on each Refresh, so the
 * panel keeps no state of its own. Pressing start checks two gates against that same company data
 * before asking MnAUI for a match.
 */
using UnityEngine;


public class MnA_Battle : MonoBehaviour {

    public UISprite sp_Icon;

    public UILabel lb_MyInfo;

    public UILabel lb_Info;

    public UILabel lb_MainCont;

    public UILabel lb_MainContValue;

    public UILabel lb_MainGold;

    public UILabel lb_MainGoldValue;

    public UILabel lb_SubCont;

    public UILabel lb_SubContValue;

    public UILabel lb_SubGold;

    public UILabel lb_SubGoldValue;

    public GameObject btn_Start;

    public UILabel lb_Start;

    public GameObject go_Noti;

    public void Init() {
        // Init must run before the first click, since only this line routes btn_Start presses to
        // Onclick.
        UIEventListener.Get(btn_Start).onClick = Onclick;

        lb_MyInfo.text = Singleton<TableDataManager>.Instance.GetLocalizeText(262);
        lb_MainCont.text = Singleton<TableDataManager>.Instance.GetLocalizeText(265);
        lb_MainGold.text = Singleton<TableDataManager>.Instance.GetLocalizeText(266);
        lb_SubCont.text = Singleton<TableDataManager>.Instance.GetLocalizeText(267);
        lb_SubGold.text = Singleton<TableDataManager>.Instance.GetLocalizeText(268);
        lb_Start.text = Singleton<TableDataManager>.Instance.GetLocalizeText(269);

        go_Noti.SetActive(false);
    }

    public void Show() {
        // Refresh runs before activation so the panel shows current values when it appears.
        Refresh();

        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void Refresh() {
        sp_Icon.spriteName = Singleton<CompanyManager>.Instance.GetMnA_Icon();
        // Builds two lines: caption 263 followed directly by the grade, then after a line break
        // caption 264, the win count, caption 276, the loss count and caption 277, separated by
        // spaces.
        lb_Info.text = string.Format("{0}{1}\n {2} {3} {4} {5} {6}", Singleton<TableDataManager>.Instance.GetLocalizeText(263), Singleton<CompanyManager>.Instance.GetMnA_Grade(), Singleton<TableDataManager>.Instance.GetLocalizeText(264), Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Win.ToString(), Singleton<TableDataManager>.Instance.GetLocalizeText(276), Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Lose.ToString(), Singleton<TableDataManager>.Instance.GetLocalizeText(277));
        // Shown as current/max, for example 2/5 when two main contracts are held out of five.
        lb_MainContValue.text = Singleton<CompanyManager>.Instance.GetMnA_MainCount() + "/" + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MainContMax;
        lb_MainGoldValue.text = Singleton<CompanyManager>.Instance.GetMnA_MainGold().ToString("N0");
        lb_SubContValue.text = Singleton<CompanyManager>.Instance.GetMnA_SubCount() + "/" + Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SubContMax;
        lb_SubGoldValue.text = Singleton<CompanyManager>.Instance.GetMnA_SubGold(false).ToString("N0");
    }

    void Onclick(GameObject go) {
        if (go == btn_Start) {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            // Start is refused with warning 278/279 when main contracts have reached MainContMax
            // or no open empty sub slot remains; with 5 of 5 main slots filled, the first test
            // alone blocks it.
            if(Singleton<CompanyManager>.Instance.GetMnA_MainCount() >= Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MainContMax || Singleton<CompanyManager>.Instance.GetMnA_SubOpenEmptyCount() <= 0) {
                Singleton<PopupManager>.Instance.pop_Warning.Show(278, 279);
                return;
            }
            // A rank of zero gets its own warning, 427, and is checked only after both slot tests
            // pass.
            if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.My_Rank == 0) {
                Singleton<PopupManager>.Instance.pop_Warning.Show(278, 427);
                return;
            }
            Singleton<MnAUI>.Instance.GetMatching();
        }
    }
}
