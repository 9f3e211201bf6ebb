/*
 * Builds the shop list by instantiating one ShopContent under the grid for each goods table row,
 * passing that row's index, then shows the panel. Show and Hide only toggle the panel's active
 * state. bIAP is set to -1 before the buy popup is initialised.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopUI : Singleton<ShopUI> 
{
    public GameObject go_Content;

    public UIScrollView sc_View;
    public UIGrid gr_Grid;

    public BuyPopup buyPopup;

    List<ShopContent> li_Contents = new List<ShopContent>();

    public int bIAP = 0;

    public void Init()
    {
        gameObject.SetActive(true);

        for(int i = 0; i < Singleton<TableDataManager>.Instance.m_GoodsData.Count; ++i)
        {
            GameObject go = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
            ShopContent content = go.GetComponent<ShopContent>();
            // The loop index i tells each entry which goods table row it represents.
            content.Init(i);
            li_Contents.Add(content);
        }

        bIAP = -1;
        buyPopup.Init();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
