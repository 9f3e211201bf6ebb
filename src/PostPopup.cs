using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The post box: the goods sent to the company (Req_Invn_Get), a row each. A tap on a row takes it
/// (Req_Invn_Del) and credits its goods. GetInven also runs when new post has been sent
/// (Req_Invn_Put), so the rows are current when the box opens.
/// </summary>
public class PostPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Empty;
	public GameObject btn_Close;
	public UILabel lb_Close;

	public UIScrollView sc_View;
	public UIGrid gr_Grid;
	// A row: its label tells the post and its amount; a tap on it takes the post.
	public GameObject go_Content;

	List<GameObject> li_Contents = new List<GameObject>();

	InvenInfo m_Take;

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(716);
		lb_Empty.text = Singleton<TableDataManager>.Instance.GetLocalizeText(717);
		lb_Close.text = Singleton<TableDataManager>.Instance.GetLocalizeText(376);
	}

	public override void Show()
	{
		base.Show();
		GetInven();
	}

	public void GetInven()
	{
		Singleton<NetworkManager>.Instance.Req_Invn_Get(Refresh);
	}

	/// <summary>
	/// RH of a post is its goods type and RI its amount, as Marshaler_JSON.Wirte_Invn_Put sends them.
	/// </summary>
	void Refresh()
	{
		List<InvenInfo> list = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_InvenInfo;

		while (li_Contents.Count < list.Count)
		{
			GameObject row = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
			UIEventListener.Get(row).onClick = Onclick_Content;
			li_Contents.Add(row);
		}

		for (int i = 0; i < li_Contents.Count; i++)
		{
			li_Contents[i].SetActive(i < list.Count);
			if (i < list.Count)
			{
				UILabel lb = li_Contents[i].GetComponent<UILabel>();
				lb.text = list[i].text + " " + list[i].amount.ToString("n0");
				Singleton<UtilityTools>.Instance.SetLabelColor(lb, list[i].goodsType);
			}
		}

		lb_Empty.gameObject.SetActive(list.Count == 0);

		gr_Grid.Reposition();
		sc_View.ResetPosition();
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}

	void Onclick_Content(GameObject go)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

		m_Take = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_InvenInfo[li_Contents.IndexOf(go)];
		Singleton<NetworkManager>.Instance.Req_Invn_Del(m_Take.pk, Del_Take);
	}

	void Del_Take()
	{
		Singleton<CompanyManager>.Instance.AddGoods((GoodsType)m_Take.goodsType, m_Take.amount);
		Singleton<PopupManager>.Instance.pop_RewardPopup.Show((GoodsType)m_Take.goodsType, 381, m_Take.amount, m_Take.text, null);
		Refresh();
	}
}
