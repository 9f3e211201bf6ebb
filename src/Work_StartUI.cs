/*
 * Shows a start banner for either the plan phase or the sell phase. Init records the phase and
 * sets the title and shadow text. EndAnim hides the banner, moves the parent to the step for that
 * phase and advances the tutorial.
 */
using UnityEngine;

public class Work_StartUI : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public UILabel lb_Shadow;

	StartUI_State currentState = new StartUI_State();

	public void Init(StartUI_State _stat)
	{
		currentState = _stat;

		switch(currentState)
		{
		case StartUI_State.Plan:
			lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(92);
			lb_Shadow.text = lb_Title.text;
			break;
		case StartUI_State.Sell:
			lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(34);
			lb_Shadow.text = lb_Title.text;
			break;
		default:
			break;
		}
	}
	
	public void Show()
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Start, false);
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void EndAnim()
	{
		Hide();

		// For a state that is neither Plan nor Sell, no step change happens, but the tutorial
		// still advances.
		switch(currentState)
		{
		case StartUI_State.Plan:
			parentScp.ChangeStep(ProductStep.Plan_Planing);
			break;
		case StartUI_State.Sell:
			parentScp.ChangeStep(ProductStep.Sell_Selling);
			break;
		default:
			break;
		}

		Singleton<TutorialManager>.Instance.NextStep();
	}
}
