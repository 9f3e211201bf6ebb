using UnityEngine;

/// <summary>
/// The last screen of a product: the item made and its grade. The sale counts for the quests; selling
/// the item of the next product level raises the level; confirming goes back to the type select.
/// </summary>
public class EndProduct : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public UISprite sp_Icon;
	public UILabel lb_Name;
	public UILabel lb_Grade;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public void Show()
	{
		CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(12);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		sp_Icon.spriteName = info.SelectItem.iconName;
		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(info.SelectItem.nameLI);
		lb_Grade.text = parentScp.GetPlanStarText();

		gameObject.SetActive(true);

		Singleton<QuestManager>.Instance.CheckQuest_Sale(info.SelectItem.id);
		Singleton<QuestManager>.Instance.CheckQuest_Sale_Repeat(info.SelectItem);
		Singleton<QuestManager>.Instance.CheckQuest_BestSale(info.TotalSales);

		// The level's item opens one level early (TypeContent, ItemContent); selling it raises the
		// level, and LevelUpPopup shows once the server has it.
		if (info.SelectItem.productLevel == info.ProductLevel + 1)
		{
			Singleton<CompanyManager>.Instance.ProductLevelUp();
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
			parentScp.RePlaning();

			// Set by MnA_Result when the battle raised the M&A grade.
			if (Singleton<OfficeUI>.Instance.Popup_MnAUp.isMnALevelUp)
			{
				Singleton<OfficeUI>.Instance.Popup_MnAUp.Show();
			}
		}
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
