/*
 * Fills one leaderboard row with rank, company name and sale price, and optionally restyles its
 * background by placement.
 */
using UnityEngine;

public class RankContent : MonoBehaviour
{
	private RankInfo info;

	public UILabel lb_Rank;
	public UILabel lb_CompanyName;
	public UILabel lb_Sales;
	public UILabel lb_GetGold;
	public UISprite sp_BG;
	public GameObject go_Line;
	public GameObject go_Icon;

	public void Refresh(bool isMnA, RankInfo _info, bool isChange = true)
	{
		info = _info;
		lb_Rank.text = info.rank.ToString();
		lb_CompanyName.text = info.com_name;

		// With isMnA the raw price gets a localized suffix and the icon hides; otherwise the price
		// is digit-grouped beside the icon.
		if (isMnA)
		{
			go_Icon.SetActive(false);
			lb_GetGold.text = info.rank_saleprice + Singleton<TableDataManager>.Instance.GetLocalizeText(276);
		}
		else
		{
			go_Icon.SetActive(true);
			lb_GetGold.text = info.rank_saleprice.ToString("N0");
		}

		// Skipped when isChange is false, leaving background and line as before; only ranks 1 to 3
		// keep the line shown.
		if (isChange)
		{
			go_Line.SetActive(true);
			if (info.rank == 1)
				sp_BG.spriteName = "Rank_Gold";
			else if (info.rank == 2)
				sp_BG.spriteName = "Rank_Silver";
			else if (info.rank == 3)
				sp_BG.spriteName = "Rank_Bronze";
			else
			{
				sp_BG.spriteName = "Rank_Normal";
				go_Line.SetActive(false);
			}
		}
	}
}
