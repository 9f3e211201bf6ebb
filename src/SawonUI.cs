/*
 * Lists employees from the table as a scrolling grid of SawonContent2 cards, built once in Init
 * and updated on each Show. Init makes one card per table entry. It uses the company's SSIF record
 * when one exists, and otherwise a new record filled from the table and marked unequipped. Refresh
 * looks up owned records again by card id: owned cards get current data, and unowned cards are
 * covered by a blocker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Data;

public class SawonUI : Popup
{
	public GameObject go_Contents = null;

	public UIScrollView sc_View = null;
	public UIGrid gr_Grid = null;

	public UICenterOnChild COC = null;

	public GameObject btn_Close = null;


	/// <summary>
	/// Cards in table order, minus skipped entries. Refresh matches each card to an owned record
	/// through its data id.
	/// </summary>
	public List<SawonContent2> li_Contents = new List<SawonContent2>() { };

	public TweenPosition tw = null;

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		
		// Rewound here and in Hide so that every Show plays the slide from its start.
		tw.ResetToBeginning();

		for (int i = 0; i < TableDataManager.Instance.m_SawonData.Count; i++)
		{
			//! 회사창업 관련 사원인경우 스킵한다
			if(TableDataManager.Instance.m_SawonData[i].buyGold == -2) { continue; }

			GameObject popupPrefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Contents, gr_Grid.gameObject);
			
			SawonContent2 temp = popupPrefab.GetComponent<SawonContent2>();
			temp.Init(this);

			SSIF DataCheck = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SawonInfo.Find(r => r.id == TableDataManager.Instance.m_SawonData[i].id);

			//! 보유사원이 아니라면 기본 값으로 보여준다
			if (DataCheck == null)
			{
				DataCheck = new SSIF(TableDataManager.Instance.m_SawonData[i].id);
				DataCheck.SetTableInfo();
				DataCheck.m_isEquip = false;
			}

			temp.Refresh(DataCheck);

			li_Contents.Add(temp);
		}
	}
	
	/// <summary>
	/// Unowned cards keep the placeholder record from Init. After the loop, the scroll view, grid
	/// layout and centering are reset so the list opens at its start.
	/// </summary>
	public void Refresh()
	{
		//! 보유 사원인지 체크한후 블라인드 해제
		for (int i = 0; i < li_Contents.Count; i++)
		{
			var check = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SawonInfo.Find(r => r.id == li_Contents[i].data.id);

			if (check != null)
			{
				li_Contents[i].Refresh(check);
				li_Contents[i].BlockObjectActive(false);
			}
			else
			{
				li_Contents[i].BlockObjectActive(true);
			}
		}

		sc_View.ResetPosition();
		gr_Grid.Reposition();

		COC.Recenter();

		StartCoroutine(Reposition_Grid());
	}

	IEnumerator Reposition_Grid()
	{
		yield return new WaitForSeconds(0.01f);
	}

	public override void Show()
	{
		base.Show();

		Refresh();
		tw.PlayForward();
	}
	/// <summary>
	/// Clears the office highlight before closing and refreshes OfficeUI afterwards.
	/// </summary>
	public override void Hide()
	{
		Singleton<OfficeUI>.Instance.btn_Sawon_Highlight.SetActive(false);
		base.Hide();
		Singleton<OfficeUI>.Instance.Refresh();
		tw.ResetToBeginning();
	}

	void Onclick(GameObject go)
	{
		if (go == btn_Close)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}
}
