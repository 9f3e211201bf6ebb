/*
 * Shows the result screen of the product planning step. It fills the item and target icons and
 * clears the labels, then a coroutine reveals three category scores on a timer, counts the total
 * grade up to its value, lights one star per plan grade and shows a multiplier label. After the
 * first second, a mouse release outside the tutorial or a click on the start button can skip
 * ahead, writing every final value at once. The isSkip and isEnd flags gate this flow, and the
 * start button can only move the parent to the selling step once isEnd is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Plan_ResultUI : MonoBehaviour {
	/// <summary>
	/// Source of every score, the star value and the step change, so it must be assigned before
	/// Show.
	/// </summary>
	public ProductMakeUI parentScp;

	public GameObject btn_Start;

	[System.Serializable]
	public class StaticLabel {
		public UILabel Title;
		public UILabel Start;
		public UILabel MatchingScore;
		public UILabel PlanScore;
		public UILabel MatSelectScore;
		public UILabel ProductGrade;

		/// <summary>
		/// Fills the fixed captions from the localize table; it runs once, through the outer Init.
		/// </summary>
		public void Init() {
			Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(21);
			Start.text = Singleton<TableDataManager>.Instance.GetLocalizeText(26);
			MatchingScore.text = Singleton<TableDataManager>.Instance.GetLocalizeText(146);
			PlanScore.text = Singleton<TableDataManager>.Instance.GetLocalizeText(79);
			MatSelectScore.text = Singleton<TableDataManager>.Instance.GetLocalizeText(47);
			ProductGrade.text = Singleton<TableDataManager>.Instance.GetLocalizeText(240);
		}
	}

	[System.Serializable]
	public class DynamicLabel {
		public UILabel ProjectName;
		public UILabel Score;
		public UILabel PlanScore;
		public UILabel MatScore;
		public UILabel ProductGrade;
	}

	public StaticLabel staticLabel = new StaticLabel();
	public DynamicLabel lb = new DynamicLabel();

	public List<StarEffect> li_Star = new List<StarEffect>();

	public UISprite sp_Item;
	public UISprite sp_Target;

	/// <summary>
	/// Stays false until ShowResult finishes its first one-second wait, so Skip ignores earlier
	/// clicks; isEnd is set only by a finished ShowResult or a completed Skip.
	/// </summary>
	bool isSkip;
	bool isEnd;

	public UILabel lb_X;

	/// <summary>
	/// Must run before Show so the button handler and captions are in place.
	/// </summary>
	public void Init() {
		UIEventListener.Get(btn_Start).onClick = Onclick;

		staticLabel.Init();
	}

	public void Show() {
		Refresh();
		// The object is activated before StartCoroutine because Unity cannot start a coroutine on
		// an inactive GameObject.
		this.gameObject.SetActive (true);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Sell_completion_001);

		StartCoroutine (ShowResult ());
	}

	public void Hide() {
		// Hiding mid-animation first jumps to the final values, as long as Skip's guards pass.
		Skip();
		this.gameObject.SetActive(false);
	}

	void Update() {
        if(Singleton<TutorialManager>.Instance.isTutorial() == false)
        {
            if (Input.GetMouseButtonUp(0))
            {
                Skip();
            }
        }
	}

	void Refresh() {
		isSkip = false;
		isEnd = false;

		sp_Item.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.iconName;
		sp_Target.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectTarget.iconName;
		sp_Item.gameObject.SetActive(true);
		sp_Target.gameObject.SetActive(true);

		lb_X.gameObject.SetActive(false);
		lb_X.text = string.Empty;

		lb.ProjectName.text = string.Empty;
		lb.Score.text = string.Empty;
		lb.MatScore.text = string.Empty;
		lb.PlanScore.text = string.Empty;
		lb.ProductGrade.text = string.Empty;

		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectType != null) {
			lb.ProjectName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.nameLI);
		}

		for (int i = 0; i < li_Star.Count; i++) {
			li_Star[i].Hide();
		}

		parentScp.GetOneProductPrice();
	}

	/// <summary>
	/// Returns early until skipping is open, the company is still in Plan_Result and a type is
	/// selected. Otherwise it stops the reveal and writes the same final values ShowResult would
	/// reach, including silencing the looping score sound.
	/// </summary>
	void Skip() {
		if (isSkip == false)
			return;
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep != ProductStep.Plan_Result)
			return;
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectType == null)
			return;

		StopAllCoroutines();

		sp_Item.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.iconName;
		sp_Target.spriteName = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectTarget.iconName;
		sp_Item.gameObject.SetActive(true);
		sp_Target.gameObject.SetActive(true);

		lb.ProjectName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.nameLI);
		SetScoreLabel(lb.Score, parentScp.GetMatchingScore(), 100);
		SetScoreLabel(lb.MatScore, parentScp.GetMatAmountScore(), 300);
		SetScoreLabel(lb.PlanScore, parentScp.GetPlanScore(), 600);
		// The three scores are out of 100, 300 and 600, so a perfect 1000 becomes 100.0%.
		float resultPercent = (parentScp.GetMatchingScore() + parentScp.GetMatAmountScore() + parentScp.GetPlanScore()) / 10f;
		lb.ProductGrade.text = resultPercent.ToString("F1") + "%";
		// Needs at least PlanGrade entries in li_Star.
		for (int i = 0; i < Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanGrade; i++) {
			li_Star[i].Skip();
		}
		// The star value is scaled by 1000, so 1500 shows as x1.5.
		lb_X.text = Singleton<TableDataManager>.Instance.GetLocalizeText(249) + "\nx" + (parentScp.GetStarValue() / 1000f).ToString("F1");
		lb_X.gameObject.SetActive(true);

		Singleton<SoundManager>.Instance.StopSound(SoundType.Result_score);

		isEnd = true;
	}

	/// <summary>
	/// 연출 시작
	/// </summary>
	IEnumerator ShowResult() {
		float showSpeed = .3f;

		yield return new WaitForSeconds(1f);
		isSkip = true;

		Singleton<SoundManager>.Instance.PlaySound(SoundType.Start);
		SetScoreLabel(lb.Score, parentScp.GetMatchingScore(), 100);
		yield return new WaitForSeconds(showSpeed);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Start);
		SetScoreLabel(lb.MatScore, parentScp.GetMatAmountScore(), 300);
		yield return new WaitForSeconds(showSpeed);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Start);
		SetScoreLabel(lb.PlanScore, parentScp.GetPlanScore(), 600);
		yield return new WaitForSeconds(showSpeed);

		float scoreMax = (parentScp.GetMatchingScore() + parentScp.GetMatAmountScore() + parentScp.GetPlanScore()) / 10f;
		float scoreValue = 0;

		Singleton<SoundManager>.Instance.PlaySound(SoundType.Result_score, true);
		// Adds 0.7 each frame and clamps on the last step: with scoreMax 50, 71 steps reach 49.7
		// and the 72nd passes 50, which then shows as 50.0%. A scoreMax of 0 ends on the first
		// pass.
		while (true) {
			scoreValue += (0.7f);
			lb.ProductGrade.text = scoreValue.ToString("F1") + "%";
			if (scoreValue >= scoreMax) {
				scoreValue = scoreMax;
				lb.ProductGrade.text = scoreValue.ToString("F1") + "%";
				break;
			}
			yield return null;
		}
		Singleton<SoundManager>.Instance.StopSound(SoundType.Result_score);
		yield return new WaitForSeconds(showSpeed);

		for (int i = 0; i < Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanGrade; i++) {
            // The sixth star (index 5) uses the big-star effect.
            if (i == 5)
                li_Star[i].ShowBigStar();
            else
			    li_Star[i].Show();
			yield return new WaitForSeconds(.5f);
		}
		yield return new WaitForSeconds(showSpeed);

		lb_X.text = Singleton<TableDataManager>.Instance.GetLocalizeText(249) + "\nx" + (parentScp.GetStarValue() / 1000f).ToString("F1");
		lb_X.gameObject.SetActive(true);
		yield return new WaitForSeconds(showSpeed);

		isEnd = true;

		// The tutorial is advanced only when the animation ends on its own, not through Skip.
		Singleton<TutorialManager>.Instance.NextStep();

        yield return null;
	}

	/// <summary>
	/// The first value is truncated to an integer; the second keeps one decimal inside an NGUI
	/// colour tag closed by [-].
	/// </summary>
	string MakePecentString(float a, float b) {
		return ((int)(a)).ToString() + "%([DF1C1C]" + (b).ToString("F1") + "%[-])";
	}

	/// <summary>
	/// Example: a value of 150 with a max of 300 gives 50% of the category and 15.0% of the
	/// 1000-point total.
	/// </summary>
	void SetScoreLabel(UILabel _Lb, float _value, float _max) {
		float score = _value;
		float realScoreViewGradePercent = (score / _max) * 100;
		float realScoreViewGameplayPercent = (score / 1000f) * 100;

		_Lb.text = MakePecentString(realScoreViewGradePercent, realScoreViewGameplayPercent);
	}

	void Onclick(GameObject go) {
		if (btn_Start == go) {
			// Once the result is fully shown, the click closes it and moves to place selection;
			// before that, it only skips ahead.
			if (isEnd) {
				Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
				Hide();
				parentScp.ChangeStep(ProductStep.Sell_SelectPlace);
			} else if (isSkip) {
				Skip();
			}
		}

		// Runs for every clicked object, not only btn_Start.
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
