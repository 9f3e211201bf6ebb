using UnityEngine;

/// <summary>
/// The shop's buy screen for one goods row of 12_Cash. Goods priced in gold or cash are paid and
/// credited through the server (AddGoods); goods priced in real money go to the store, and only a
/// purchase that the store reports paid is sent to the server (Req_Inapp_Result), which credits it.
/// </summary>
public class BuyPopup : Popup
{
    public UILabel lb_Title;
    public UISprite sp_Icon;
    public UILabel lb_Name;
    public UILabel lb_Amount;
    public UISprite sp_Amount;
    public UILabel lb_Price;
    public UISprite sp_Price;
    public GameObject btn_Confirm;
    public UILabel lb_Confirm;
    public GameObject btn_Cancel;
    public UILabel lb_Cancel;

    Goods m_Goods;

    public void Init()
    {
        UIEventListener.Get(btn_Confirm).onClick = Onclick;
        UIEventListener.Get(btn_Cancel).onClick = Onclick;

        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(704);
        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
        lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);

        GoogleIABManager.purchaseSucceededEvent += PurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += PurchaseFailed;
    }

    void OnDestroy()
    {
        GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent -= PurchaseFailed;
    }

    public void Show(int index)
    {
        base.Show();

        m_Goods = Singleton<TableDataManager>.Instance.m_GoodsData[index];

        sp_Icon.spriteName = m_Goods.iconName;
        lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(m_Goods.nameLI);

        ShopContent.SetGoods(m_Goods, lb_Amount, sp_Amount, lb_Price, sp_Price);
    }

    void Onclick(GameObject go)
    {
        if (btn_Confirm == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

            if (m_Goods.priceType == GoodsPriceType.RealMoney)
            {
                // The store answers through PurchaseSucceeded or PurchaseFailed. The goods row's id
                // is the store's product id.
                Hide();
                GoogleIAB.purchaseProduct(m_Goods.id.ToString());
                return;
            }

            // Short of gold or cash, CheckGoods offers the way to the shop.
            if (!Singleton<CompanyManager>.Instance.CheckGoods((GoodsType)m_Goods.priceType, (long)m_Goods.price))
                return;

            Buy();
        }
        else if (btn_Cancel == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
            Hide();
        }
    }

    /// <summary>
    /// The price and the goods go to the server in one request.
    /// </summary>
    void Buy()
    {
        int value = m_Goods.amount + m_Goods.bonus;
        long gold = 0;
        int cash = 0;
        int key = 0;

        if (m_Goods.type == GoodsType.Gold)
            gold += value;
        else if (m_Goods.type == GoodsType.Cash)
            cash += value;
        else if (m_Goods.type == GoodsType.Key)
            key += value;

        if (m_Goods.priceType == GoodsPriceType.Gold)
            gold -= (long)m_Goods.price;
        else
            cash -= (int)m_Goods.price;

        Singleton<CompanyManager>.Instance.AddGoods(gold, cash, key, 0);

        Hide();
        Singleton<PopupManager>.Instance.pop_RewardPopup.Show(m_Goods.type, 381, value, Singleton<TableDataManager>.Instance.GetLocalizeText(m_Goods.nameLI), null);
    }

    void PurchaseSucceeded(GooglePurchase purchase)
    {
        Singleton<NetworkManager>.Instance.Req_Inapp_Result(purchase.productId, purchase.purchaseToken);
    }

    void PurchaseFailed(string error, int response)
    {
        Singleton<PopupManager>.Instance.pop_Check.Show(Singleton<TableDataManager>.Instance.GetLocalizeText(705));
    }
}
