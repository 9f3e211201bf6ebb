using UnityEngine;

/// <summary>
/// Asks how much of the item's material to put in (typed into btn_Input). The amount is scored
/// against the week's material value (CompanyManager.GetSelectMaterialValue); the hint, the
/// recipe that keys buy, shows that value.
/// </summary>
public class Production_MaterialSelectUI : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public UISprite sp_Icon;
	public UISprite sp_Material;
	public UILabel lb_Material;
	public GameObject btn_Input;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	public GameObject btn_Hint;
	public GameObject go_Hint;
	public UILabel lb_Hint;

	public int HintKey = 15;
	public bool isShowHint = false;

	UIInput ip_Amount;

	public void Init()
	{
		ip_Amount = btn_Input.GetComponent<UIInput>();

		UIEventListener.Get(btn_Input).onClick = Onclick;
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Hint).onClick = Onclick;
		UIEventListener.Get(go_Hint).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(11);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
	}

	/// <summary>
	/// Clears the typed amount and the hint for the next plan.
	/// </summary>
	public void Reset()
	{
		ip_Amount.value = string.Empty;
		go_Hint.SetActive(false);
		isShowHint = false;
	}

	public void Show()
	{
		gameObject.SetActive(true);

		ProductItem item = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem;
		sp_Icon.spriteName = item.iconName;
		sp_Material.spriteName = Singleton<TableDataManager>.Instance.m_ProductMaterialInfo.Find(r => r.id == item.material_1).iconName;
		lb_Material.text = Singleton<CompanyManager>.Instance.Get_Mat1Name();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			int amount;
			// Until a number is typed the amount is still to be chosen, so confirm waits.
			if (!int.TryParse(ip_Amount.value, out amount))
				return;

			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectMatAmount_1 = amount;
			Hide();
			parentScp.ChangeStep(ProductStep.Plan_TargetSelect);
		}
		else if (btn_Hint == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Singleton<PopupManager>.Instance.pop_UseGoods.Show(GoodsType.Key, 15, 16, HintKey, ShowHint);
		}
		else if (go_Hint == go)
		{
			go_Hint.SetActive(false);
			isShowHint = false;
		}

		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}

	/// <summary>
	/// Without the keys CheckGoods offers an ad for them and nothing is spent.
	/// </summary>
	void ShowHint()
	{
		if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Key, HintKey))
			return;

		Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Key, -HintKey);

		isShowHint = true;
		lb_Hint.text = Singleton<CompanyManager>.Instance.Get_Mat1Name() + " " + Singleton<CompanyManager>.Instance.GetSelectMaterialValue();
		go_Hint.SetActive(true);
	}
}
