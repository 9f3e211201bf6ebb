/*
 * Runs a slot-machine style spin over the sell-place entries and lets the player confirm the one
 * that stops in the target slot. Init builds one PlaceContent per sell-place table row once and
 * leaves the panel hidden. Show runs Refresh, which resets the labels, the tweens and the center
 * color, and binds the button to Spin. The StartSpin coroutine scrolls the entries down with
 * wrap-around, slows in two stages, then bounces a little. It then picks the entry in the target
 * band, rebinds the button to Confirm and blinks the center sprite. isCanClose is false from the
 * start of a spin until the blinking ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Sell_SelectPlaceUI : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public GameObject go_Contents;
	public UIGrid gr_Grid;
	public GameObject btn_Spin;
	public UILabel lb_Prev;
	public TweenPosition tw_Left;
	public TweenPosition tw_Right;
	public UISprite sp_Center;
	/// <summary>
	/// Index i matches row i of the sell-place table, which Refresh relies on when it looks up ids.
	/// </summary>
	private List<PlaceContent> li_Contents = new List<PlaceContent>();
	/// <summary>
	/// Number of full laps the reel makes before the travel to the chosen slot is added.
	/// </summary>
	public int SpinCount = 8;
	/// <summary>
	/// Slowing starts this many laps before the end of the travel.
	/// </summary>
	public int SpinBreak_1 = 6;
	public float StartSpeed = 3000f;
	public float MinSpeed = 250f;
	public float LastSpeed = 170f;
	/// <summary>
	/// Index of the entry that stopped in the target band; stays -1 if no entry is in it.
	/// </summary>
	public int FindIndex = -1;
	public float DownEffect = 10f;
	public float DownSpeed = 100f;
	public bool isCanClose = true;

	public void Init()
	{
		// The panel is switched on while entries are created and switched off again at the end, so
		// it always starts hidden.
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}

		for(int i=0; i<Singleton<TableDataManager>.Instance.m_SellPlace.Count; i++)
		{
			GameObject instanceObjc = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Contents,gr_Grid.gameObject);
			PlaceContent content = instanceObjc.GetComponent<PlaceContent>();

			li_Contents.Add(content);
		}
		gr_Grid.Reposition();
		gameObject.SetActive(false);
	}

	void Refresh()
	{
		//Spin Interaction
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(224);

		StopTween();

		SetCenterColor(255,255,255);

		isCanClose = true;
		btn_Spin.GetComponent<UIButton>().isEnabled = true;
		UIEventListener.Get(btn_Spin).onClick = Spin;

		lb_Prev.text = Singleton<TableDataManager>.Instance.GetLocalizeText(227);

		// Each entry gets false if the company's sale-place list contains its table id, and true
		// otherwise.
		for(int i=0; i<li_Contents.Count; i++)
		{
			if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalePlace.Exists(r => r == Singleton<TableDataManager>.Instance.m_SellPlace[i].id))
			{
				li_Contents[i].Refresh(this,i,false);
			}
			else
			{
				li_Contents[i].Refresh(this,i,true);
			}
		}
		StartCoroutine(Reposition_Grid());
	}
	
	IEnumerator Reposition_Grid()
	{
		// The grid is repositioned after a short delay instead of in the same frame as the
		// refreshes.
		yield return new WaitForSeconds(0.01f);
		gr_Grid.Reposition();
	}

	public void Spin(GameObject go)
	{
		StartCoroutine(StartSpin());
	}

	IEnumerator StartSpin()
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001, false);
		isCanClose = false;
		StartTween();

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(225);
		lb_Prev.text = Singleton<TableDataManager>.Instance.GetLocalizeText(228);
		btn_Spin.GetComponent<UIButton>().isEnabled = false;

		// Each slot is 175 units tall, and an entry wraps once it falls a full reel height; with 5
		// entries, Length is 700.
		float Length = (li_Contents.Count-1) * 175f;
		float Speed = StartSpeed;

		int nRnd = SelectRandomPlace();
		// With 5 places and 2 in the sale list, nRnd is 5 or 4, so SelectRange is 1050 or 875.
		float SelectRange = (nRnd+1) * 175f;

		// Example with 5 entries, SpinCount 8 and nRnd 5: 7000 + 1050 = 8050 units in total;
		// Slow_1 = 8050 - 5250 = 2800 and Slow_2 = 7875.
		float SpinEndLength = li_Contents.Count * 175f * SpinCount + SelectRange;
		float Slow_1 = SpinEndLength - li_Contents.Count * 175f * SpinBreak_1;
		float Slow_2 = SpinEndLength - 175f;

		float SpinMove = 0f;

		SetTweenSpeed(0.1f);
		float ChangeTextTime = 0f;
		int DotCount = 0;

		Singleton<SoundManager>.Instance.SetSpeed(SoundType.Selecting_Play, 1f);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Selecting_Play, false);

		while(true)
		{
			ChangeTextTime += Time.deltaTime;
			if(ChangeTextTime > 0.3f)
			{
				ChangeTextTime = 0f;
				lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(225) + DotText(DotCount);
				DotCount++;

				if(DotCount > 4)
				{
					DotCount = 0;
				}
			}

			for(int i=0; i<li_Contents.Count; i++)
			{
				Vector3 temp = li_Contents[i].gameObject.transform.localPosition;
				li_Contents[i].gameObject.transform.localPosition = new Vector3(temp.x, temp.y + -Speed * Time.deltaTime, temp.z);

				// The overshoot past -Length carries over, so the entry lands at 175 + delta at
				// the top and the spacing is kept.
				if(li_Contents[i].gameObject.transform.localPosition.y <= -Length)
				{
					float delta = li_Contents[i].gameObject.transform.localPosition.y + Length;
					li_Contents[i].gameObject.transform.localPosition = new Vector3(0f, 175f + delta, 0f);
				}
			}

			SpinMove += Speed * Time.deltaTime;
			if(SpinMove >= Slow_1)
			{
				SetTweenSpeed(0.3f);
				// Speed falls in proportion to the distance left plus MinSpeed; at SpinMove 4025
				// of 8050 it is 1500 + 250 = 1750.
				Speed = (SpinEndLength - SpinMove)/SpinEndLength * StartSpeed + MinSpeed;

				if(SpinMove >= Slow_2)
				{
					SetTweenSpeed(0.7f);
					Speed = LastSpeed;
				}
			}

			// The last frame usually overshoots, so all entries are moved back up by Gap and the
			// total travel equals SpinEndLength exactly.
			if(SpinMove >= SpinEndLength)
			{
				float Gap = SpinMove - SpinEndLength;
				for(int i=0; i<li_Contents.Count; i++)
				{
					Vector3 temp = li_Contents[i].gameObject.transform.localPosition;
					li_Contents[i].gameObject.transform.localPosition = new Vector3(temp.x, temp.y + Gap, temp.z);
				}
				break;
			}
			yield return null;
		}
		Singleton<SoundManager>.Instance.StopSound(SoundType.Selecting_Play);
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Selecting_Stop, false);

		float DownValue = 0f;
		// A drop of DownEffect units at DownSpeed, then a snap back by the measured distance,
		// gives a small settle bounce.
		float DownStartPos = li_Contents[0].gameObject.transform.localPosition.y;
		while(true)
		{
			for(int i=0; i<li_Contents.Count; i++)
			{
				Vector3 temp = li_Contents[i].gameObject.transform.localPosition;
				li_Contents[i].gameObject.transform.localPosition = new Vector3(temp.x, temp.y + -DownSpeed * Time.deltaTime, temp.z);
			}

			DownValue += DownSpeed * Time.deltaTime;

			if(DownValue >= DownEffect)
			{
				break;
			}
			yield return null;
		}

		yield return new WaitForSeconds(0.1f);
		float DownGap = li_Contents[0].gameObject.transform.localPosition.y - DownStartPos;

		for(int i=0; i<li_Contents.Count; i++)
		{
			Vector3 temp = li_Contents[i].gameObject.transform.localPosition;
			li_Contents[i].gameObject.transform.localPosition = new Vector3(temp.x, temp.y - DownGap, temp.z);
		}

		StopTween();

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(226);

		FindIndex = -1;
		// The band from -190 to -160 is one slot below the origin, give or take 15 units.
		for(int i=0; i<li_Contents.Count; i++)
		{
			if(-160f > li_Contents[i].gameObject.transform.localPosition.y)
			{
				if(li_Contents[i].gameObject.transform.localPosition.y > -190f)
				{
					FindIndex = i;
					break;
				}
			}
		}

		btn_Spin.GetComponent<UIButton>().isEnabled = true;
		UIEventListener.Get(btn_Spin).onClick = Confirm;
		
		lb_Prev.text = Singleton<TableDataManager>.Instance.GetLocalizeText(26);

		// The colors alternate red and white every 0.3 seconds; the white count reaches 3 after
		// three red flashes, so the loop ends on white.
		int sparkMax = 2;
		int sparkCount = 0;
		bool spark = false;
		while(true)
		{
			if(spark)
			{
				SetCenterColor(255,255,255);
				sparkCount++;
			}
			else
			{
				SetCenterColor(255,116,116);
			}
			spark = !spark;

			if(sparkCount > sparkMax)
			{
				break;
			}

			yield return new WaitForSeconds(0.3f);
		}

		isCanClose = true;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Confirm(GameObject go)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001, false);
		// FindIndex comes from the last finished spin.
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectPlace = li_Contents[FindIndex].data;
		Hide();
		parentScp.ChangeStep(ProductStep.Sell_Start);
	}

	void StopTween()
	{
		tw_Left.ResetToBeginning();
		tw_Right.ResetToBeginning();
		tw_Left.enabled = false;
		tw_Right.enabled = false;
	}

	void StartTween()
	{
		tw_Left.enabled = true;
		tw_Right.enabled = true;
	}

	void SetTweenSpeed(float speed)
	{
		tw_Left.duration = speed;
		tw_Right.duration = speed;
	}

	void SetCenterColor(float r, float g, float b)
	{
		// Takes components from 0 to 255 and scales them to Unity's 0 to 1 color range.
		sp_Center.color = new Color(r/255f,g/255f,b/255f);
	}

	string DotText(int nCount)
	{
		string result = string.Empty;
		// The title cycles through 0 to 4 dots, one step every 0.3 seconds.
		for(int i=0; i<nCount; i++)
		{
			result += ".";
		}
		return result;
	}

	int SelectRandomPlace()
	{
		// Random.Range with int bounds excludes the maximum, so the result counts back from the
		// table size by up to one less than the number of owned places.
		int BlockCount = UnityEngine.Random.Range(0, Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalePlace.Count);

		return Singleton<TableDataManager>.Instance.m_SellPlace.Count - BlockCount;
	}
}
