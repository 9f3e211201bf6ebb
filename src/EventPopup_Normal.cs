/*
 * Shows one standard event and applies its effect when it is dismissed. Show records the event
 * type, sets the title and spoken text from m_EventData and picks a background and character pose
 * for that type. Hide reads the recorded type to charge the payday cost or apply buffs from the
 * same table row's effectValue and effectTime, then hides the popup. For Sick, Idea, PlanManager
 * and Dating, both the displayed character and the buffed staff member come from
 * GameEventManager's EventCharacter, which AppearEvent chooses before the popup opens. Init must
 * run before Show, because Show poses the character Init instantiates.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventPopup_Normal : Popup {
	public UILabel lb_Title;
	public UILabel lb_Desc;
	public UILabel lb_Confirm;
	public GameObject btn_Confirm;
	
	public GameObject CharacterPos;
	public GameObject CharacterPrefab;
	private UI_Character ui_Character;

	/// <summary>
	/// Set by Show and read by Hide, GetEffectName and GetEffectValue, so the effect applied on
	/// hide is that of the last type shown.
	/// </summary>
	private eEventType currentType;
	
	private float SayTime = 0.0f;
	public UISprite sp_Say;
	public LabelText lt_Say;
	public bool isAcceptEvent = false;
	
	
	private int SayIndex = 1;

	public List<GameObject> li_BG = new List<GameObject>();

	public void Init () {
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
	    lb_Confirm.text = TableDataManager.Instance.GetLocalizeText(13);

		GameObject go = Singleton<UtilityTools>.Instance.Instantiate_Parent(CharacterPrefab, CharacterPos);
		ui_Character = go.GetComponent<UI_Character>();

        // Sets the first bubble frame at once, so the sprite is valid before Update's first
        // 0.4-second step.
        SetSaySprite(SayIndex); 
	}

    private void SetSaySprite(int nIndex)
    {
        sp_Say.spriteName = "Say_0" + nIndex.ToString();
    }


    void Update()
    {
        SayTime += Time.deltaTime;

        if (SayTime >= 0.4f)
        {
            SayTime = 0.0f;
            SayIndex++;
            if (SayIndex > 3)
                SayIndex = 1;

            SetSaySprite(SayIndex);


        }
    }

    void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			// Dismissal goes through the overridden Hide, so confirming is what applies the
			// event's effect.
			Hide();
		}
	}
	
	public void Show(eEventType _type)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp);
		base.Show();
		
		currentType = _type;
		
		lb_Title.text = TableDataManager.Instance.GetLocalizeText(TableDataManager.Instance.m_EventData[_type].nameLI);
		lt_Say.SetText(TableDataManager.Instance.GetLocalizeText(TableDataManager.Instance.m_EventData[_type].eventDescLI));
		// Cleared for every type because only PayDay writes a description; without this, text from
		// an earlier payday would remain on later events.
		lb_Desc.text = string.Empty;
		
		switch (currentType)
        {
            case eEventType.PayDay:
                SetBG(0);
                // N0 formats the payday cost with group separators and no decimals.
                lb_Desc.text = string.Format(TableDataManager.Instance.GetLocalizeText(154), Singleton<CompanyManager>.Instance.GetPaydayCost().ToString("N0"));
            ui_Character.SetEventCharacter(SawonID.WangIngeo, FaceKind.Smile, "600_Baked");
            break;
		case eEventType.BlackOut:
            SetBG(1);
            ui_Character.SetEventCharacter(SawonID.WangIngeo, FaceKind.Default, "610_Baked");
            break;
		case eEventType.AllNight:
            SetBG(3);
            ui_Character.SetEventCharacter(SawonID.WangIngeo, FaceKind.Default, "606_Baked");
            ui_Character.ChangeFace(12006);
            break;
		case eEventType.BigSuccess:
            SetBG(5);
            ui_Character.SetEventCharacter(SawonID.WangIngeo, FaceKind.Smile, "604_Baked");
            break;
		case eEventType.WorkShop:
            SetBG(4);
            ui_Character.SetEventCharacter(SawonID.WangIngeo, FaceKind.Smile, "600_Baked");
            break;
		case eEventType.Dating:
                SetBG(7);
            ui_Character.SetEventCharacter(Singleton<GameEventManager>.Instance.GetEventCharacter(), FaceKind.Smile, "501_Baked");
            break;
		case eEventType.PlanManager:
                SetBG(6);
            ui_Character.SetEventCharacter(Singleton<GameEventManager>.Instance.GetEventCharacter(), FaceKind.Smile, "605_Baked");
            break;
		case eEventType.Idea:
                SetBG(2);
            ui_Character.SetEventCharacter(Singleton<GameEventManager>.Instance.GetEventCharacter(), FaceKind.Smile, "604_Baked");
            break;
        case eEventType.Sick:
                SetBG(8);
            ui_Character.SetEventCharacter(Singleton<GameEventManager>.Instance.GetEventCharacter(), FaceKind.Sad, "609_Baked");
            break;
		case eEventType.NONE:
		default:
			break;
		}
	}

	/// <summary>
	/// Company-wide events loop over every staff member in List_Sawon, while Sick, Idea,
	/// PlanManager and Dating affect only EventCharacter. Each buff receives a label from
	/// GetEffectName, a multiplier from GetEffectValue and the row's effectTime. NONE and any type
	/// without a case only hide the popup.
	/// </summary>
	public override void Hide ()
	{
		switch (currentType)
        {
            case eEventType.PayDay:
                // The payday cost is deducted as negative gold before the day is sent to the
                // server, so the saved state already includes the payment.
                Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -Singleton<CompanyManager>.Instance.GetPaydayCost());
				Singleton<NetworkManager>.Instance.Req_Company_Put_Day();
            break;
		case eEventType.BlackOut:
			for (int i=0; i<Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count; ++i)
			{   
                // Here and in AllNight the sound plays once per staff member, whereas BigSuccess
                // and WorkShop play it once before their loop.
                Singleton<SoundManager>.Instance.PlaySound(SoundType.StatDown);
                Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].Buff_DevSpeed_Apply(GetEffectName(EffectType.Dev_Speed_Minus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Speed_Minus, EffectType.Dev_Speed_Minus);
			}
			break;
		case eEventType.AllNight:
			for (int i=0; i<Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count; ++i)
			{
                Singleton<SoundManager>.Instance.PlaySound(SoundType.StatDown);
				Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].Buff_DevScore_Apply(GetEffectName(EffectType.Dev_Score_Minus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Score_Minus, EffectType.Dev_Score_Minus);
			}
			break;
		case eEventType.BigSuccess:
            Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);
            for (int i=0; i<Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count; ++i)
			{
				Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].Buff_DevSpeed_Apply(GetEffectName(EffectType.Dev_Speed_Plus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Speed_Plus, EffectType.Dev_Speed_Plus);
			}
			break;
		case eEventType.WorkShop:
            Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);
            for (int i = 0; i < Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count; ++i)
			{
				Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon[i].Buff_DevScore_Apply(GetEffectName(EffectType.Dev_Score_Plus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Score_Plus, EffectType.Dev_Score_Plus);
			}
			break;
		case eEventType.Sick:
                Singleton<SoundManager>.Instance.PlaySound(SoundType.StatDown);
                Singleton<GameEventManager>.Instance.EventCharacter.Buff_DevScore_Apply(GetEffectName(EffectType.Dev_Score_Minus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Score_Minus, EffectType.Dev_Score_Minus);
			break;
		case eEventType.Idea:
                Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);
                Singleton<GameEventManager>.Instance.EventCharacter.Buff_DevSpeed_Apply(GetEffectName(EffectType.Dev_Speed_Plus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Speed_Plus, EffectType.Dev_Speed_Plus);
			break;
		case eEventType.PlanManager:
                Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);
                Singleton<GameEventManager>.Instance.EventCharacter.Buff_DevScore_Apply(GetEffectName(EffectType.Dev_Score_Plus), GetEffectValue(), TableDataManager.Instance.m_EventData[currentType].effectTime, BuffState.Event, IndicateTextType.Score_Plus, EffectType.Dev_Score_Plus);
			break;
		case eEventType.Dating:
                Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);
                // Dating passes no multiplier; only the HP_Recovery label, the row's effectTime
                // and the indicator type reach the event character.
                Singleton<GameEventManager>.Instance.EventCharacter.BuffStamina_Stop(GetEffectName(EffectType.HP_Recovery), TableDataManager.Instance.m_EventData[currentType].effectTime, IndicateTextType.HP_Recovery, EffectType.HP_Recovery);
			break; 
		case eEventType.NONE:
		default:
			break;
		}
		base.Hide();
	}

	/// <summary>
	/// Shows only the matching index. Show uses indices 0 to 8, so nine entries are needed; an
	/// out-of-range index leaves every background hidden instead of throwing.
	/// </summary>
	private void SetBG( int nIndex )
	{
		for (int i = 0; i < li_BG.Count; ++i)
		{
			if( i == nIndex)
			{
				li_BG[i].SetActive(true);
			}
			else
			{
				li_BG[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Builds the buff label from the table's effectValue, divided by ten with integer truncation
	/// and then made positive. The figure sits between text 29 for the speed types or 31 for the
	/// score types, and text 360 for plus or 361 for minus. For example, effectValue -205 becomes
	/// -20, then 20, giving text 31, 20%, text 361 for Dev_Score_Minus. Types other than
	/// HP_Recovery and the four dev types return an empty string.
	/// </summary>
	private string GetEffectName(EffectType type)
    {
        string name = string.Empty;

        int nTemp = TableDataManager.Instance.m_EventData[currentType].effectValue;
        nTemp /= 10;
        nTemp = Mathf.Abs(nTemp);
		switch (type)
        {
            case global::EffectType.None:
			break;
            case global::EffectType.HP_Recovery:
                name = TableDataManager.Instance.GetLocalizeText(181);
			break;
            case global::EffectType.Dev_Speed_Plus:
                name = TableDataManager.Instance.GetLocalizeText(29) + nTemp + "%" + TableDataManager.Instance.GetLocalizeText(360);
			break;
            case global::EffectType.Dev_Speed_Minus:
                name = TableDataManager.Instance.GetLocalizeText(29) + nTemp + "%" + TableDataManager.Instance.GetLocalizeText(361);
			break;
            case global::EffectType.Dev_Score_Plus:
                name = TableDataManager.Instance.GetLocalizeText(31) + nTemp + "%" + TableDataManager.Instance.GetLocalizeText(360);
			break;
            case global::EffectType.Dev_Score_Minus:
                name = TableDataManager.Instance.GetLocalizeText(31) + nTemp + "%" + TableDataManager.Instance.GetLocalizeText(361);
			break;
            case global::EffectType.Sale_Score_Plus:
			break;
            case global::EffectType.Skill_Dev1:
			break;
            case global::EffectType.Skill_Dev2:
			break;
            case global::EffectType.Skill_Dev3:
			break;
            case global::EffectType.Skill_Sale1:
			break;
            case global::EffectType.Skill_Sale2:
			break;
            case global::EffectType.Skill_Sale3:
			break;
		default:
			break;
		}
		return name;
	}
	
	/// <summary>
	/// Turns the per-mille table value into a multiplier around 1: -200 gives -0.2 and then 0.8,
	/// and 300 gives 0.3 and then 1.3. A zero entry returns 0 rather than 1, because neither branch
	/// runs. GetEffectName divides the same value by ten, so those two rows show as 20% and 30%.
	/// </summary>
	private float GetEffectValue()
	{
		float effectValue = TableDataManager.Instance.m_EventData[currentType].effectValue / 1000f;
		
		if (effectValue < 0)
        {
            effectValue = 1 + effectValue;
        }
		else if (effectValue > 0)
		{
            effectValue += 1;
        }
		
		return effectValue;
	}
}
