using UnityEngine;

/// <summary>
/// One row of the shop: a goods row of 12_Cash with what it gives and its price; its button opens
/// the buy screen for it.
/// </summary>
public class ShopContent : MonoBehaviour
{
    public UISprite sp_Icon;
    public UILabel lb_Name;
    public UILabel lb_Info;
    public UILabel lb_Amount;
    public UISprite sp_Amount;
    public UILabel lb_Price;
    public UISprite sp_Price;
    public GameObject btn_Buy;

    int m_Index;

    public void Init(int index)
    {
        m_Index = index;
        Goods data = Singleton<TableDataManager>.Instance.m_GoodsData[index];

        UIEventListener.Get(btn_Buy).onClick = Onclick;

        sp_Icon.spriteName = data.iconName;
        lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI);
        lb_Info.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.infoLI);

        SetGoods(data, lb_Amount, sp_Amount, lb_Price, sp_Price);
    }

    /// <summary>
    /// What the goods give and their price, for the row and the buy screen alike.
    /// </summary>
    public static void SetGoods(Goods data, UILabel lb_Amount, UISprite sp_Amount, UILabel lb_Price, UISprite sp_Price)
    {
        lb_Amount.text = (data.amount + data.bonus).ToString("n0");
        Singleton<UtilityTools>.Instance.SetLabelColor(lb_Amount, (int)data.type, sp_Amount);

        // Real money shows the store's price in dollars, with the price style (3).
        if (data.priceType == GoodsPriceType.RealMoney)
        {
            lb_Price.text = "$" + data.price.ToString("0.00");
            Singleton<UtilityTools>.Instance.SetLabelColor(lb_Price, 3, sp_Price);
        }
        else
        {
            lb_Price.text = ((long)data.price).ToString("n0");
            Singleton<UtilityTools>.Instance.SetLabelColor(lb_Price, (int)data.priceType, sp_Price);
        }
    }

    void Onclick(GameObject go)
    {
        if (btn_Buy == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<ShopUI>.Instance.buyPopup.Show(m_Index);
        }
    }
}
