/*
 * Shows a start banner naming the player's company and the matched target, and sets the company's
 * match state to true before the banner appears. Later steps play a sound and a particle effect,
 * switch to the office screen with buttons blocked, then open product making and hide the banner.
 */
using UnityEngine;

public class MnA_BattleStart : MonoBehaviour {
	public UILabel lb_MyName;
	public UILabel lb_MyLv;
	public UILabel lb_TargetName;
	public UILabel lb_TargetLv;
	public UILabel lb_Start;

	public ParticleSystem Ps1;

	public void Show()
	{
		lb_Start.text = Singleton<TableDataManager>.Instance.GetLocalizeText(493);

		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MnA_State(true);

		lb_MyName.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name;

		lb_TargetName.text = Singleton<MnAUI>.Instance.MatchingTarget.name;

		gameObject.SetActive(true);
	}

	public void SoundEffect()
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.MnA_start, false);
	}

	public void ShowEffect()
	{
		Ps1.Play();
	}

	public void ChangeMakeUI()
	{
		Singleton<MainUI>.Instance.ShowOfficeUI();

		Singleton<MainUI>.Instance.BlockAllButton(true);
	}

	public void MakeStart()
	{
		Singleton<OfficeUI>.Instance.ShowProductMake();

		gameObject.SetActive(false);
	}
}
