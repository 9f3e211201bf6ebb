/*
 * Init binds the confirm button and the fixed texts once. Show fills in the name, rank and gained
 * stat text before base.Show makes the popup visible and puts it on the back key's list. It then
 * plays the stat sound and reports the rank-up to QuestManager. Confirm only hides the popup.
 */
using UnityEngine;

/// <summary>
/// Shown after a promotion: the employee, the new rank and the stats it gained.
/// </summary>
public class RankUpShowPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Name;
	public UILabel lb_Rank;
	public UILabel lb_Stat;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public void Init()
	{
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(72);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
	}

	public void Show(SSIF _data, SWST _addStat)
	{
		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(_data.SawonTable.nameLI);
		lb_Rank.text = Singleton<OfficeUI>.Instance.productMakeUI.GetSawonRankName(_data);
		lb_Stat.text = Singleton<CompanyManager>.Instance.FindStatString(_addStat);

		base.Show();
		Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);

		// This runs on each Show, so showing the popup twice reports twice.
		Singleton<QuestManager>.Instance.CheckQuest_RankUp_Wangingeo();
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
		}
	}
}
