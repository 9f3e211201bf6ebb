/*
 * Asks the player whether to pay for a wardrobe upgrade with gold or with cash, then reports the
 * choice to the WardrobePopup that opened it. Init binds all three buttons to one click handler
 * and fills the fixed labels. Show must run before any click, because it stores the parent and the
 * cash cost that the handler reads.
 */
using UnityEngine;

public class CostumeUpgradePopup : Popup 
{
    public UILabel lb_Name;
    public UILabel lb_CashCost;

    public UILabel lb_Title;
    public UILabel lb_RubyButton;
    public UILabel lb_GoldButton;
    public UILabel lb_Desc;

    public GameObject btn_Gold;
    public GameObject btn_Cash;
    public GameObject btn_Hide;

    private int cashCost;

    private WardrobePopup parentScp;

    public void Init()
    {
        UIEventListener.Get (btn_Gold).onClick = Onclick;
        UIEventListener.Get (btn_Cash).onClick = Onclick;
        UIEventListener.Get (btn_Hide).onClick = Onclick;

        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText (474);
        lb_RubyButton.text = Singleton<TableDataManager>.Instance.GetLocalizeText (475);
        lb_GoldButton.text = Singleton<TableDataManager>.Instance.GetLocalizeText (476);
        lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (477);
    }

	public void Show(WardrobePopup _par, string _name, int _cashCost)
    {
        parentScp = _par;
        lb_Name.text = _name;
        lb_CashCost.text = _cashCost.ToString();
        // The label holds only text, so the cost is also kept as an int for the funds check made
        // by the cash button.
        cashCost = _cashCost;

        base.Show ();
    }
    #region On Click
    void Onclick(GameObject go)
    {
        if (btn_Gold == go)
        {
            Hide();
            // Passing false reports the gold choice to the parent, and no funds check is made
            // here.
            parentScp.UpgradeCheck(false);
        }
        else if (btn_Cash == go)
        {
            // If the company lacks cashCost of Cash, the click does nothing and the popup stays
            // open. Only when the check passes does it hide and call UpgradeCheck(true).
            if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Cash, cashCost))  return;
            Hide();
            parentScp.UpgradeCheck(true);
        }
        else if (btn_Hide == go)
        {
            Hide();
        }
    }
    #endregion
}
