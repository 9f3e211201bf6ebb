/*
 * Init builds the whole list once, so the text shows m_RankReward as it was loaded at that time;
 * Close only hides the popup.
 */
using UnityEngine;

/// <summary>
/// The rewards of the sales ranking, one line per row of 21_RankReward.
/// </summary>
public class RankingRewardPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Reward;
	public GameObject btn_Close;

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(607);

		string text = string.Empty;
		for (int i = 0; i < Singleton<TableDataManager>.Instance.m_RankReward.Count; i++)
		{
			RankReward data = Singleton<TableDataManager>.Instance.m_RankReward[i];
			// A newline goes before every row but the first, so there is no trailing blank line;
			// N0 shows a reward of 1000 as 1,000 in an English culture.
			if (i > 0) text += "\n";
			text += Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI) + " : " + data.reward.ToString("N0");
		}
		lb_Reward.text = text;
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}
}
