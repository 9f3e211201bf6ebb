/*
 * Shows the M&A settlement panel: it displays the main and sub gold from CompanyManager and at
 * once applies sub minus main to gold, so main 5000 and sub 8000 add 3000, while a larger main
 * lowers gold. Hide closes the panel and sends Req_Company_Put_Day.
 */
using UnityEngine;

public class MnACalculate : MonoBehaviour {

    public UILabel lb_MainGold;
    public UILabel lb_MainGoldValue;
    public UILabel lb_SubGold;
    public UILabel lb_SubGoldValue;

    private long GetMain;
    private long GetSub;

    private long calc;

    public void Show()
    {
        gameObject.SetActive(true);
        Singleton<SoundManager>.Instance.PlaySound(SoundType.Start);

        lb_MainGold.text = Singleton<TableDataManager>.Instance.GetLocalizeText(296);
        lb_SubGold.text = Singleton<TableDataManager>.Instance.GetLocalizeText(297);

        GetMain = Singleton<CompanyManager>.Instance.GetMnA_MainGold();
        lb_MainGoldValue.text = GetMain.ToString("N0");
        GetSub = Singleton<CompanyManager>.Instance.GetMnA_SubGold(true);
        lb_SubGoldValue.text = GetSub.ToString("N0");

        calc = -GetMain + GetSub;

        Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, calc, false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        Singleton<NetworkManager>.Instance.Req_Company_Put_Day();
    }
}
