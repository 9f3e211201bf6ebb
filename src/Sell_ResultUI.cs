/*
 * Shows the result screen after a product sells. It counts up the profit, adds extra gold lines,
 * shows a new-record badge and shows the rank change. Init wires the confirm button and leaves the
 * object hidden. Show activates it, fills labels through Refresh and starts the ShowResult
 * coroutine. A mouse release outside the tutorial calls Skip, which, after the first second, stops
 * the coroutine and jumps to the final state. Both paths set isEnd, and only then does the confirm
 * button save the sales record, add the gold and move the parent to its end step.
 */
using app;
using System.Collections;
using System.Collections.Generic;
using UI;
using UnityEngine;

public class Sell_ResultUI : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public UILabel lb_Confirm;
	public UILabel lb_ProjectName;
	public UILabel lb_PlanGrade;
	public UILabel lb_TopRate;
	public UILabel lb_TopRateValue;
	public UILabel lb_TotalGetMoney;
	public UILabel lb_TotalGetMoney_Value;
	public UILabel lb_Rank;
	public UILabel lb_Rank_UpDown;
	public UISprite sp_Icon;
	public GameObject btn_Confirm;
	public GameObject go_NewRecord;
	public GameObject go_NewRecord_Eng;
	/// <summary>
	/// Shown as the final amount and added as gold on confirm. Refresh takes it from TotalSales,
	/// and it is the value a stored sale must fall below for a new record.
	/// </summary>
	private long GetMoney;
	private int gainExp;
	/// <summary>
	/// False until the first second of ShowResult has passed, so an early click does nothing.
	/// </summary>
	private bool isSkip;
	/// <summary>
	/// Gates the confirm button; set when the animation finishes or is skipped.
	/// </summary>
	private bool isEnd;
	public GameObject go_ShowText;
	public GameObject go_UpGold;
	public GameObject go_DownGold;
	/// <summary>
	/// Previous rank minus current rank, so a positive value means the rank number got smaller;
	/// rank 7 after rank 10 gives 3.
	/// </summary>
	private int UpDown;
	private int prevRank;
	private int CurrentRank;
	/// <summary>
	/// Played one after another, 0.2 s apart, when a new-record badge is showing.
	/// </summary>
	public List<ParticleSystem> li_Ps = new List<ParticleSystem>();

	/// <summary>
	/// Needs btn_Confirm and all labels assigned; leaves the object inactive until Show is called.
	/// </summary>
	public void Init()
	{
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(60);
		this.lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		this.lb_TopRate.text = Singleton<TableDataManager>.Instance.GetLocalizeText(320);
		this.lb_TotalGetMoney.text = Singleton<TableDataManager>.Instance.GetLocalizeText(147);
		UIEventListener.Get(this.btn_Confirm).onClick = new UIEventListener.VoidDelegate(this.Onclick);
		base.gameObject.SetActive(false);
	}

	private void Refresh()
	{
		this.lb_ProjectName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.nameLI);
		this.lb_PlanGrade.text = this.parentScp.GetPlanStarText();
		// GetHighScore is only called when at least one sale is stored; with none the top value
		// reads 0.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalesInfo.Count > 0)
		{
			this.lb_TopRateValue.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.GetHighScore().sales.ToString("N0");
		}
		else
		{
			this.lb_TopRateValue.text = "0";
		}
		// Cleared so the count-up starts from an empty label.
		this.lb_TotalGetMoney_Value.text = string.Empty;
		string key = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.KeyPrefix + "PrevRank";
		// Defaults to 0 when no previous rank was stored, which makes UpDown negative for any
		// positive current rank; rank 5 gives -5, shown through the negative-change text as 5.
		this.prevRank = SecurityPlayerPrefs.GetInt(key, 0);
		this.UpDown = this.prevRank - Singleton<CompanyManager>.Instance.m_MyCompanyInfo.My_Rank;
		this.lb_Rank.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(0xF8), Singleton<CompanyManager>.Instance.m_MyCompanyInfo.My_Rank);
		// Rank and rank-change labels stay hidden until the end of ShowResult or a skip.
		this.lb_Rank.gameObject.SetActive(false);
		this.Color_Rank(this.UpDown);
		this.lb_Rank_UpDown.gameObject.SetActive(false);
		this.gainExp = (int)Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TotalSales / 100;
		this.GetMoney = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TotalSales;
		this.sp_Icon.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.iconName;
		// Both badges are reset so the record check and CurrentRecordOn reflect only this sale.
		this.go_NewRecord.SetActive(false);
		this.go_NewRecord_Eng.SetActive(false);
		this.isEnd = false;
		this.isSkip = false;
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		// Refresh runs after activation and before the coroutine, which relies on GetMoney, isSkip
		// and the reset badges.
		this.Refresh();
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion_001, false);
		base.StartCoroutine(this.ShowResult());
	}

	private IEnumerator ShowResult()
	{
		yield return new WaitForSeconds(1f);
		this.isSkip = true;
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Result_score, false);
		// Counts up SaleGold minus MakeGold, not GetMoney; the bonus lines below add to this on
		// screen.
		long CurrentGold = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleGold - Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MakeGold;
		int nlegth = Singleton<UtilityTools>.Instance.GetINT_Length(CurrentGold);
		long Cut = 1L;
		long val = 0L;
		long ADD = 0L;
		long tV = 0L;
		// Reveals one more low digit per pass. For 345 with a length of 3, pass one spins ADD
		// through 1 to 9 for 20 frames, then steps up to val 5. Pass two adds 10 each frame and
		// wraps from 105 back to tV plus 10, so the settled 5 stays while the tens spin, then it
		// climbs to 45. Pass three does the same with hundreds and ends on 345.
		for (int i = 0; i < nlegth; i++)
		{
			Cut *= 10L;
			val = CurrentGold % Cut;
			for (int r = 0; r < 20; r++)
			{
				ADD += Cut / 10L;
				// Wraps the spinning digit back without disturbing the lower digits already
				// settled in tV.
				if (ADD >= Cut)
				{
					ADD = tV + Cut / 10L;
				}
				this.lb_TotalGetMoney_Value.text = ADD.ToString("N0");
				yield return null;
			}
			while (true)
			{
				ADD += Cut / 10L;
				this.lb_TotalGetMoney_Value.text = ADD.ToString("N0");
				// Clamps to val, so a step that overshoots never leaves a wrong figure on the
				// label.
				if (ADD >= val)
				{
					ADD = val;
					this.lb_TotalGetMoney_Value.text = ADD.ToString("N0");
					break;
				}
				yield return null;
			}
			tV = val;
			yield return null;
		}
		Singleton<SoundManager>.Instance.StopSound(SoundType.Result_score);
		yield return new WaitForSeconds(0.1f);
		float showTextTime = 1f;
		float showResultTime = 0.1f;
		// Each bonus spawns a label under go_ShowText, adds its amount to the displayed total
		// after 0.1 s, then waits 1 s.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellPlaceGold > 0)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Score_up, false);
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(this.go_UpGold, this.go_ShowText);
			temp.GetComponent<UILabel>().text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(0x144), Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellPlaceGold);
			temp.SetActive(true);
			yield return new WaitForSeconds(showResultTime);
			CurrentGold += Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SellPlaceGold;
			this.lb_TotalGetMoney_Value.text = CurrentGold.ToString("N0");
			yield return new WaitForSeconds(showTextTime);
		}
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ThiefGold > 0)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Score_up, false);
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(this.go_UpGold, this.go_ShowText);
			temp.GetComponent<UILabel>().text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(0x146), Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ThiefGold);
			temp.SetActive(true);
			yield return new WaitForSeconds(showResultTime);
			CurrentGold += Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ThiefGold;
			this.lb_TotalGetMoney_Value.text = CurrentGold.ToString("N0");
			yield return new WaitForSeconds(showTextTime);
		}
		// A new record is shown when no sales are stored yet or the best stored sale is below
		// GetMoney; this check runs before confirm calls SaveSalesRecord.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalesInfo.Count == 0)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion, false);
			this.CheckLanguegeRecord(true);
		}
		else if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.GetHighScore().sales < this.GetMoney)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion, false);
			this.CheckLanguegeRecord(true);
		}
		else
		{
			this.CheckLanguegeRecord(false);
		}
		// Reads back whichever badge was just set for the current language.
		if (this.CurrentRecordOn())
		{
			for (int i = 0; i < this.li_Ps.Count; i++)
			{
				this.li_Ps[i].Play();
				yield return new WaitForSeconds(0.2f);
			}
		}
		yield return new WaitForSeconds(0.2f);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Start, false);
		this.lb_Rank.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Start, false);
		this.lb_Rank_UpDown.gameObject.SetActive(true);
		// Only now may the confirm button act; the tutorial step advances after the full sequence
		// has played.
		this.isEnd = true;
		Singleton<TutorialManager>.Instance.NextStep();
		yield break;
	}

	private void Update()
	{
		// During a tutorial, clicks do not skip, so the tutorial always gets the full sequence and
		// its NextStep call.
		if (!Singleton<TutorialManager>.Instance.isTutorial() && Input.GetMouseButtonUp(0))
		{
			this.Skip();
		}
	}

	private void Skip()
	{
		// Ignored during the first second of ShowResult.
		if (!this.isSkip)
		{
			return;
		}
		// Stops the count-up and any remaining particle plays. The label jumps straight to
		// GetMoney, and the bonus lines are not spawned.
		base.StopAllCoroutines();
		Singleton<SoundManager>.Instance.StopSound(SoundType.Result_score);
		this.lb_TotalGetMoney_Value.text = this.GetMoney.ToString("N0");
		// Same record rule as ShowResult, without the sound or particles.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalesInfo.Count == 0)
		{
			this.CheckLanguegeRecord(true);
		}
		else if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.GetHighScore().sales < this.GetMoney)
		{
			this.CheckLanguegeRecord(true);
		}
		else
		{
			this.CheckLanguegeRecord(false);
		}
		this.lb_Rank.gameObject.SetActive(true);
		this.lb_Rank_UpDown.gameObject.SetActive(true);
		this.isEnd = true;
	}

	public void Hide()
	{
		Singleton<SoundManager>.Instance.StopSound(SoundType.Result_score);
		base.gameObject.SetActive(false);
	}

	private void Onclick(GameObject go)
	{
		if (this.btn_Confirm == go)
		{
			// Clicks before the animation ends or is skipped are dropped, and the tutorial check
			// below is skipped as well.
			if (!this.isEnd)
			{
				return;
			}
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001, false);
			// Saves the record and adds GetMoney as gold before switching the parent step and
			// hiding.
			Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaveSalesRecord();
			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, this.GetMoney, false);
			this.parentScp.ChangeStep(ProductStep.EndProduct);
			this.Hide();
		}
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}

	/// <summary>
	/// Positive values use one format, negative values are made positive and use a second format,
	/// and zero uses a fixed text; -3 is shown as 3 in the second format.
	/// </summary>
	public void Color_Rank(int value)
	{
		if (value > 0)
		{
			this.lb_Rank_UpDown.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(0x16F), value);
		}
		else if (value < 0)
		{
			value *= -1;
			this.lb_Rank_UpDown.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(0x170), value);
		}
		else
		{
			this.lb_Rank_UpDown.text = Singleton<TableDataManager>.Instance.GetLocalizeText(0x171);
		}
	}

	private void CheckLanguegeRecord(bool isShow)
	{
		// English uses its own badge object; every other language shares go_NewRecord.
		if (Singleton<TableDataManager>.Instance.currentLanguage == TableDataManager.Language.ENG)
		{
			this.go_NewRecord_Eng.SetActive(isShow);
		}
		else
		{
			this.go_NewRecord.SetActive(isShow);
		}
	}

	private bool CurrentRecordOn()
	{
		if (Singleton<TableDataManager>.Instance.currentLanguage == TableDataManager.Language.ENG)
		{
			return this.go_NewRecord_Eng.activeSelf;
		}
		return this.go_NewRecord.activeSelf;
	}
}
