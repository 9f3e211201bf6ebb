/*
 * Runs one staff character through office development and sale scenes. Sawon_Init copies in its
 * SSIF record and sets looks, desk, auto levels and AI step. After that, each unpaused frame with
 * an enabled Action_AI runs stamina drain, path motion, the work gauge and sale following, in that
 * order. Product step changes come in through StepActionSetting, which switches the AI state and
 * starts or stops work. Timed buffs are coroutines that change shared modifier fields and undo the
 * change when they expire. Work_Update and Work_Take read those fields for gauge speed and score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Sawon : Anim
{
	public enum StaminaState
	{
		Stamina_Full,
		Stamina_Minus,
		Stamina_Zero,
		Stamina_Action
	}

	public delegate void MotionDelegate();

	public SSIF m_SSIF;

	public Desk m_Desk;

	public PartsManager m_PartsMgr;

	public Action_AI m_ActionAi;

	/// <summary>
	/// Level of the owned Dev-type auto entry for this sawon's id, set by SetAuto, or 0 when none
	/// is owned. Above 0 it restarts work each frame in Work_Update and is added into the dev
	/// score.
	/// </summary>
	public int m_ATDL;

	/// <summary>
	/// Level of the owned Sale-type auto entry, or 0. Above 0, Passerby_Update picks sale targets
	/// itself and SetCircle shows the auto circle.
	/// </summary>
	public int m_ATSL;

	public Gauge m_WorkGauge;

	public SaleActor m_Target_Actor;

	/// <summary>
	/// True while Coroutine_PasserbyRage runs. SaleActor_Set passes it on to any target picked
	/// during that time.
	/// </summary>
	public bool m_Passerby_Rage;

	/// <summary>
	/// Additive ObjectAction modifiers for dev speed, dev score, sale speed and sale score. Each
	/// buff coroutine adds its value cast to int and subtracts the same amount on expiry.
	/// </summary>
	public int m_ODSP;

	public int m_ODSC;

	public int m_OSSP;

	public int m_OSSC;

	public int m_ODTP;

	public int m_ODHP;

	public int m_ODCP;

	public MotionPath m_MotionPath;

	/// <summary>
	/// Normalized position along m_MotionPath, kept in 0..1 while the motion runs. It starts at 0,
	/// or at 1 when reversed.
	/// </summary>
	public float m_UV;

	/// <summary>
	/// Multiplicative modifiers where 1 means no effect: S* from Skill buffs and E* from Event
	/// buffs. Each buff multiplies on start and divides on expiry, so overlaps stack. Two 1.5 skill
	/// buffs give 2.25, then 1.5, then 1 again.
	/// </summary>
	public float m_SDSP = 1f;

	public float m_SDSC = 1f;

	public float m_SSSP = 1f;

	public float m_SSSC = 1f;

	public float m_EDSP = 1f;

	public float m_EDSC = 1f;

	public float m_ESSP = 1f;

	public float m_ESSC = 1f;

	public float m_MotionSpeed = 1f;

	public bool m_Reverse;

	public bool m_MotionEnable;

	/// <summary>
	/// Called once, on the frame m_UV passes the end of the path.
	/// </summary>
	public MotionDelegate MotionEnd;

	/// <summary>
	/// Cleared while any stamina-stop buff runs. StaminaUpdate does nothing while it is false.
	/// </summary>
	public bool m_isStaminaUpdate = true;
	int m_StaminaStopCount;

	/// <summary>
	/// Time gathered in the Minus state. Stamina is drained once it reaches one second.
	/// </summary>
	private float Stm_Delta;

	public StaminaState m_Staminastate;

	/// <summary>
	/// Set from outside through Work_SetActive. Work_Start requires it to be true.
	/// </summary>
	private bool Work_Active;

	/// <summary>
	/// True while the work gauge is filling.
	/// </summary>
	private bool Work_Ing;

	private float Work_Gauge;

	private float Work_MaxGauge;

	/// <summary>
	/// Makes the finger notice and relax idle in Work_Update happen once per stop; Work_Start
	/// clears it.
	/// </summary>
	private bool Work_isEnd;

	private int DevScore;

	public Finger m_FingerNotice;

	/// <summary>
	/// Offset from the followed sale actor. Its X sign is flipped by the actor's move direction.
	/// </summary>
	private float m_FollowPos_X;

	private float m_FollowPos_Y;

	private float f_Social;

	private int f_Sale;

	public SpriteRenderer m_Sale_Circle;

	public SpriteRenderer m_Sale_Circle_Auto;

	/// <summary>
	/// Reused buffer for the score popup text.
	/// </summary>
	private StringBuilder _WorkStr = new StringBuilder();

	/// <summary>
	/// Renderers that are null are skipped.
	/// </summary>
	public void SawonVisible(bool visible)
	{
		foreach (PartsManager.Parts_Info renderer in m_PartsMgr.m_Parts_Renderers)
		{
			if (renderer.Parts_Renderer != null)
			{
				renderer.Parts_Renderer.SetActive(visible);
			}
		}
	}

	/// <summary>
	/// The two checks are independent. In Plan_Planing the click only starts work if Work_Start's
	/// own guard passes.
	/// </summary>
	public void onClick(GameObject obj)
	{
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.Develop_None)
		{
			Singleton<OfficeUI>.Instance.Popup_SawonInfo.Show(m_SSIF, false);
		}
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.Plan_Planing)
		{
			Work_Start(true);
		}
	}

	/// <summary>
	/// Removes the gauge object that Awake created through PrefabManager.
	/// </summary>
	public void OnDestroy()
	{
		if (m_WorkGauge != null)
		{
			UnityEngine.Object.Destroy(m_WorkGauge.gameObject);
		}
	}

	/// <summary>
	/// An Action_AI already assigned in the inspector is kept; otherwise the first one in the
	/// children is used.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		if (m_ActionAi == null)
		{
			m_ActionAi = m_Transform.GetComponentInChildren<Action_AI>();
		}
		m_PartsMgr = m_Transform.GetComponent<PartsManager>();
		m_WorkGauge = Singleton<PrefabManager>.Instance.Create_WorkGauge(base.transform).GetComponent<Gauge>();
		// Hidden until Work_SetIng(true) shows it.
		m_WorkGauge.gameObject.SetActive(false);
	}

	protected override void Start()
	{
		base.Start();
		// Assignment replaces any click handler set earlier on this object.
		UIEventListener.Get(base.gameObject).onClick = onClick;
	}

	/// <summary>
	/// A stamina of 0 counts as fresh. StaminaSet(Full) adds the maximum to 0, which fills it.
	/// SetAuto runs before the office setup because the Sell_Start step calls SetCircle, which
	/// reads m_ATSL.
	/// </summary>
	public void Sawon_Init(SSIF _info)
	{
		m_SSIF = _info;
		if (m_SSIF.Stamina == 0)
		{
			StaminaSet(StaminaState.Stamina_Full);
		}
		SetCostume(m_SSIF.CostumeTableData.fileName, true);
		SetAuto();
		Sawon_Init_OfficeComeBack();
	}

	/// <summary>
	/// m_Desk must be fetched before SetSawonSitPos, which reads it. All buff modifiers are reset
	/// to neutral: 0 for the additive ones and 1 for the multipliers.
	/// </summary>
	public void Sawon_Init_OfficeComeBack()
	{
		SawonVisible(true);
		m_Desk = MainManager.Instance.GetIndexDesk(m_SSIF.m_DeskIndex);
		SetDesk();
		SetSawonSitPos();
		StepActionSetting(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep, true);
		m_ODSP = 0;
		m_ODSC = 0;
		m_OSSP = 0;
		m_OSSC = 0;
		m_ODTP = 0;
		m_ODHP = 0;
		m_ODCP = 0;
		m_SDSP = 1f;
		m_SDSC = 1f;
		m_SSSP = 1f;
		m_SSSC = 1f;
		m_EDSP = 1f;
		m_EDSC = 1f;
		m_ESSP = 1f;
		m_ESSC = 1f;
	}

	public void SetCostume(int filenum, bool head_face = false)
	{
		// Only the body is changed unless head_face is true. Then head and default face come from
		// the sawon table.
		Singleton<Customize>.Instance.ChangeParts(base.gameObject, Customize.eParts.Body, filenum);
		if (head_face)
		{
			Singleton<Customize>.Instance.ChangeParts(base.gameObject, Customize.eParts.Head, m_SSIF.SawonTable.Parts_Head);
			Singleton<Customize>.Instance.ChangeParts(base.gameObject, Customize.eParts.Face, m_SSIF.SawonTable.Parts_Face[FaceKind.Default]);
		}
	}

	public void SetDesk()
	{
		MainManager.Instance.Current_Office.Desk_Set(m_SSIF.m_DeskIndex, m_SSIF.Rank);
	}

	/// <summary>
	/// Finds the table entry of each auto type whose targetId equals this sawon's id, then the
	/// owned AutoInfo with that entry's id. A missing AutoInfo gives level 0.
	/// </summary>
	public void SetAuto()
	{
		int autoDev_id = Singleton<TableDataManager>.Instance.m_AutoData.Find((AutoData find) => find.type == AutoType.Dev && find.targetId == (int)m_SSIF.id).id;
		AutoInfo autoInfo = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Auto.Find((AutoInfo find) => find.Auto_Id == autoDev_id);
		m_ATDL = ((autoInfo != null) ? autoInfo.Level : 0);
		int autoSale_id = Singleton<TableDataManager>.Instance.m_AutoData.Find((AutoData find) => find.type == AutoType.Sale && find.targetId == (int)m_SSIF.id).id;
		AutoInfo autoInfo2 = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Auto.Find((AutoInfo find) => find.Auto_Id == autoSale_id);
		m_ATSL = ((autoInfo2 != null) ? autoInfo2.Level : 0);
		m_WorkGauge.SetDevGauge_AutoMode(m_ATDL > 0);
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.Sell_Selling)
		{
			SetCircle(true);
		}
	}

	public void SetFace(FaceKind _face)
	{
		int nNumber = m_SSIF.SawonTable.Parts_Face[_face];
		Singleton<Customize>.Instance.ChangeParts(base.gameObject, Customize.eParts.Face, nNumber);
	}

	public void SetSawonSitPos()
	{
		// Right-facing desks mirror the sawon by a 180° Y rotation, and the gauge gets the same
		// rotation.
		if (m_Desk.m_Direct == Desk.Direct.Right)
		{
			m_Transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			m_WorkGauge.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		}
		else
		{
			m_Transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			m_WorkGauge.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		m_Transform.position = m_Desk.GetDeskSitPos();
	}

	public void SetSawonStandPos()
	{
		// Same as SetSawonSitPos but uses the stand position and leaves the gauge rotation as it
		// is.
		if (m_Desk.m_Direct == Desk.Direct.Right)
		{
			m_Transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		}
		else
		{
			m_Transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		m_Transform.position = m_Desk.GetDeskStandPos();
	}

	public void SetSawonSitPosForSale()
	{
		Saleplace current_Saleplace = MainManager.Instance.Current_Saleplace;
		// Left here maps to 0°, while a Right desk maps to 180°.
		if (current_Saleplace.m_SDrt == Saleplace.SawonDirect.Left)
		{
			m_Transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		else
		{
			m_Transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		}
		m_Transform.position = current_Saleplace.m_SSPos;
	}

	/// <summary>
	/// During the game pause nothing runs, including base.Update.
	/// </summary>
	protected override void Update()
	{
		if (!MainManager.InGamePause)
		{
			base.Update();
			if (m_ActionAi.m_UseAi)
			{
				StaminaUpdate();
				UpdateMotion();
				Work_Update();
				Passerby_Update();
			}
		}
	}

	/// <summary>
	/// _seed is a speed in path-length units per second. With speed 2 on a path of length 4, m_UV
	/// moves 0.5 per second and ends after 2 seconds.
	/// </summary>
	public void SetMotion(MotionPath _path, float _seed, bool _reverse, MotionDelegate _func)
	{
		m_MotionEnable = true;
		m_MotionPath = _path;
		m_MotionSpeed = _seed;
		m_Reverse = _reverse;
		m_UV = ((!_reverse) ? 0f : 1f);
		MotionEnd = _func;
	}

	public void UpdateMotion()
	{
		if (m_MotionEnable)
		{
			if (m_Reverse)
			{
				// Dividing by the path length keeps the on-screen speed the same on paths of
				// different lengths.
				m_UV -= m_MotionSpeed / m_MotionPath.length * Time.deltaTime;
				if (m_UV < 0f)
				{
					m_MotionEnable = false;
					// MotionEnd runs before the position is set. If it calls SetMotion, that frame
					// places the sawon at the start of the new path.
					MotionEnd();
				}
			}
			else
			{
				m_UV += m_MotionSpeed / m_MotionPath.length * Time.deltaTime;
				if (m_UV > 1f)
				{
					m_MotionEnable = false;
					MotionEnd();
				}
			}
			// On the finishing frame m_UV is just past 0 or 1 when this is evaluated.
			Vector3 position = m_MotionPath.PointOnNormalizedPath(m_UV);
			base.transform.position = position;
		}
	}

	/// <summary>
	/// Steps not listed leave the sawon unchanged. Plan_Planing only tries to start work, without a
	/// click effect.
	/// </summary>
	public void StepActionSetting(ProductStep step, bool reboot = false)
	{
		switch (step)
		{
		case ProductStep.Plan_Start:
			m_ActionAi.ActionAI_StepChange(ActionProcessStep.PlanState, reboot);
			m_SSIF.Calc_FinalStat();
			break;
		case ProductStep.Plan_TypeSelect:
			m_ActionAi.ActionAI_StepChange(ActionProcessStep.StanbyState, reboot);
			SetCircle(false);
			break;
		case ProductStep.Plan_Planing:
			Work_Start(false);
			break;
		case ProductStep.Plan_Result:
			Work_SetIng(false);
			FingerNotice_Destroy();
			m_ActionAi.ActionAI_StepChange(ActionProcessStep.StanbyState, reboot);
			break;
		case ProductStep.Sell_Start:
			m_ActionAi.ActionAI_StepChange(ActionProcessStep.SellState, reboot);
			m_SSIF.Calc_FinalStat();
			SetCircle(true);
			break;
		case ProductStep.Sell_SelectPlace:
			m_ActionAi.ActionAI_StepChange(ActionProcessStep.StanbyState, reboot);
			break;
		}
	}

	/// <summary>
	/// Only Full and Zero change stamina. Minus and Action only record the state.
	/// </summary>
	public void StaminaSet(StaminaState _state)
	{
		m_Staminastate = _state;
		switch (m_Staminastate)
		{
		case StaminaState.Stamina_Full:
			Buff_Stamina_Apply(string.Empty, m_SSIF.GetMaxStamina(), IndicateTextType.HP_Recovery);
			break;
		case StaminaState.Stamina_Zero:
			m_SSIF.Stamina = 0;
			break;
		}
	}

	/// <summary>
	/// Drains only during Plan_Planing, while no stop buff is active, and only when the company's
	/// sawon count is not exactly 1. Full turns into Minus on the first such frame.
	/// </summary>
	public void StaminaUpdate()
	{
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep == ProductStep.Plan_Planing && m_isStaminaUpdate && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count != 1)
		{
			switch (m_Staminastate)
			{
			case StaminaState.Stamina_Full:
				StaminaSet(StaminaState.Stamina_Minus);
				break;
			case StaminaState.Stamina_Minus:
				// Once per second, Random.Range(0, 5) takes 0 to 4 stamina (int max is exclusive),
				// about 2 per second on average. The timer is reset to 0, so the fraction past one
				// second is dropped.
				Stm_Delta += Time.deltaTime;
				if (Stm_Delta >= 1f)
				{
					Stm_Delta = 0f;
					m_SSIF.Stamina -= UnityEngine.Random.Range(0, 5);
					if (m_SSIF.Stamina <= 0)
					{
						StaminaSet(StaminaState.Stamina_Zero);
					}
				}
				break;
			case StaminaState.Stamina_Zero:
				// The sawon is sent off work only while its current action is an idle (at the desk).
				// Otherwise the Zero state is checked again each frame until that holds.
				if (m_ActionAi.m_CurrentActionData.StateType == ActionStateType.Idle)
				{
					m_ActionAi.ActionChange_Condition(ActionCallType.Cond_LeaveWork);
					StaminaSet(StaminaState.Stamina_Action);
				}
				break;
			// Waits here; only a later StaminaSet from elsewhere moves it on.
			case StaminaState.Stamina_Action:
				break;
			}
		}
	}

	/// <summary>
	/// The gauge is only toggled while work is running. An inactive sawon also hides its finger
	/// notice.
	/// </summary>
	public void Work_SetActive(bool _active)
	{
		Work_Active = _active;
		if (Work_Ing)
		{
			m_WorkGauge.gameObject.SetActive(_active);
		}
		FingerNotice_Hide(!_active);
	}

	public void Work_SetIng(bool _ing)
	{
		Work_Ing = _ing;
		m_WorkGauge.gameObject.SetActive(_ing);
	}

	/// <summary>
	/// Does nothing unless active and not already working. Each start also shortens skill cool
	/// times. The gauge target is the selected item's productHp.
	/// </summary>
	public void Work_Start(bool touchEffect)
	{
		if (Work_Active && !Work_Ing)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Get_up, false);
			Singleton<SkillButtonManager>.Instance.ReduceCoolTime();
			Work_Gauge = 0f;
			Work_MaxGauge = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem.productHp;
			Work_SetIng(true);
			m_WorkGauge.SetGauget(0f);
			m_WorkGauge.SetDevGauge_AutoMode(m_ATDL > 0);
			Work_isEnd = false;
			FingerNotice_Destroy();
			m_ActionAi.ActionChange_Idle(ActionCallType.Idle_Devel);
			if (touchEffect)
			{
				Singleton<PrefabManager>.Instance.Create_ClickEffect1(base.transform);
			}
		}
	}

	/// <summary>
	/// Outside Plan_Planing this does nothing.
	/// </summary>
	public void Work_Update()
	{
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep != ProductStep.Plan_Planing)
		{
			return;
		}
		if (Work_Active && Work_Ing)
		{
			// The gauge fills at (A_Plan + m_ODSP) / 3 per second, times both speed multipliers.
			// A_Plan 30 with neutral buffs gives 10 per second, so productHp 50 takes 5 seconds.
			Work_Gauge += Time.deltaTime * (m_SSIF.m_FinalStat.A_Plan + m_ODSP) / 3f * m_SDSP * m_EDSP;
			m_WorkGauge.SetGauget(Work_Gauge / Work_MaxGauge);
			if (Work_Gauge >= Work_MaxGauge)
			{
				Work_SetIng(false);
				// The division is integer and happens before the float multipliers. B_Product 20,
				// m_ODSC 0 and m_ATDL 1 give 21/3 = 7; with m_SDSC 1.5 that is 10.5, truncated to
				// 10.
				DevScore = (int)((m_SSIF.m_FinalStat.B_Product + m_ODSC + m_ATDL) / 3 * m_SDSC * m_EDSC);
				Work_Take(DevScore);
			}
		}
		else if (m_ATDL > 0 || m_ActionAi.m_CurrentActionData.State == ActionState.Action_2320)
		{
			Work_Start(false);
		}
		else if (Work_Active && !Work_isEnd)
		{
			Work_isEnd = true;
			FingerNotice_Create();
			m_ActionAi.ActionChange_Idle(ActionCallType.Idle_Relax);
		}
	}

	/// <summary>
	/// The popup style depends on the current dev-score modifiers, not on the score. Normal means
	/// no modifier is in effect. Plus means any of them raises the score. Minus means otherwise,
	/// for example only m_SDSC 0.8.
	/// </summary>
	public void Work_Take(int _score)
	{
		Singleton<SoundManager>.Instance.PlaySound(SoundType.Score_up2, false);
		// Clears the shared buffer before building this popup.
		_WorkStr.Length = 0;
		_WorkStr.Capacity = 0;
		if (m_ODSC == 0 && m_SDSC == 1f && m_EDSC == 1f)
		{
			_WorkStr.Append("+");
			_WorkStr.Append(_score);
			_WorkStr.Append(" ");
			_WorkStr.Append(Singleton<TableDataManager>.Instance.GetLocalizeText(246));
			Singleton<PrefabManager>.Instance.Create_IndicateText(base.transform, _WorkStr.ToString(), IndicateTextType.Score_Noraml_State);
		}
		else if (m_ODSC > 0 || m_SDSC > 1f || m_EDSC > 1f)
		{
			_WorkStr.Append("+");
			_WorkStr.Append(_score);
			_WorkStr.Append(" ");
			_WorkStr.Append(Singleton<TableDataManager>.Instance.GetLocalizeText(246));
			Singleton<PrefabManager>.Instance.Create_IndicateText(base.transform, _WorkStr.ToString(), IndicateTextType.Score_Plus_State);
		}
		else
		{
			_WorkStr.Append("+");
			_WorkStr.Append(Mathf.Abs(_score));
			_WorkStr.Append(" ");
			_WorkStr.Append(Singleton<TableDataManager>.Instance.GetLocalizeText(246));
			Singleton<PrefabManager>.Instance.Create_IndicateText(base.transform, _WorkStr.ToString(), IndicateTextType.Score_Minus_State);
		}
		// The score reaches the company total whichever style was shown.
		Singleton<CompanyManager>.Instance.Calc_AllScore(_score);
	}

	public void FingerNotice_Create()
	{
		// Only one notice exists at a time.
		if (m_FingerNotice == null)
		{
			m_FingerNotice = Singleton<PrefabManager>.Instance.Create_FingerNotice(m_Transform, false, false).GetComponent<Finger>();
		}
	}

	public void FingerNotice_Destroy()
	{
		if (m_FingerNotice != null)
		{
			// The notice is returned to the pool instead of destroyed, and the reference is
			// cleared so Create can make a new one.
			Singleton<ObjectPool>.Instance.Restore(m_FingerNotice.gameObject);
			m_FingerNotice = null;
		}
	}

	public void FingerNotice_Hide(bool _val)
	{
		if (m_FingerNotice != null)
		{
			// The argument means hide, so it is inverted for Finger_Show.
			m_FingerNotice.Finger_Show(!_val);
		}
	}

	/// <summary>
	/// Places the sawon beside the actor on the side set by its move direction. With _posx 1 and a
	/// left-moving actor at x=5, the sawon stands at x=6 facing 0°; otherwise at x=4 facing 180°.
	/// </summary>
	public void SaleActor_Set(SaleActor _pb, float _posx = 1f, float _posy = 0f)
	{
		m_Target_Actor = _pb;
		m_FollowPos_X = _posx;
		m_FollowPos_Y = _posy;
		if (m_Target_Actor.m_MoveDircet == SaleActor.MoveDirect.Left)
		{
			base.transform.position = m_Target_Actor.gameObject.transform.position + new Vector3(m_FollowPos_X, m_FollowPos_Y, 0f);
			base.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		else
		{
			base.transform.position = m_Target_Actor.gameObject.transform.position + new Vector3(0f - m_FollowPos_X, m_FollowPos_Y, 0f);
			base.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		// Switches the AI to the sale-move condition.
		SaleActor_SawonAction(true);
		if (m_Passerby_Rage)
		{
			m_Target_Actor.Gauge_SetRageMode(true);
		}
	}

	public void SaleActor_SawonAction(bool _moving)
	{
		if (_moving)
		{
			m_ActionAi.ActionChange_Condition(ActionCallType.Cond_Sale_Move);
		}
		else
		{
			m_ActionAi.ActionChange_Condition(ActionCallType.Cond_Sale_Stop);
		}
	}

	/// <summary>
	/// Drops the target and returns the AI to idle.
	/// </summary>
	public void SaleActor_Remove()
	{
		m_Target_Actor = null;
		m_ActionAi.ActionChange_Idle();
	}

	/// <summary>
	/// Works only in Sell_Selling.
	/// </summary>
	public void Passerby_Update()
	{
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.productStep != ProductStep.Sell_Selling)
		{
			return;
		}
		// Placement uses the same rules as SaleActor_Set, repeated every frame so the sawon keeps
		// up with the actor. The actor's gauge then advances for this sawon.
		if (m_Target_Actor != null)
		{
			if (m_Target_Actor.m_MoveDircet == SaleActor.MoveDirect.Left)
			{
				base.transform.position = m_Target_Actor.gameObject.transform.position + new Vector3(m_FollowPos_X, m_FollowPos_Y, 0f);
				base.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			else
			{
				base.transform.position = m_Target_Actor.gameObject.transform.position + new Vector3(0f - m_FollowPos_X, m_FollowPos_Y, 0f);
				base.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			}
			m_Target_Actor.Gauge_Update(this);
		}
		else
		{
			// Without a target, only sawons with a Sale auto level look for one themselves.
			if (m_ATSL <= 0)
			{
				return;
			}
			bool flag = false;
			foreach (EventChar item in MainManager.Instance.Current_Saleplace.List_SaleEventChar)
			{
				// The exact type must match, so subclasses of EventChinese are not picked. The
				// first one not yet OK takes priority over passersby.
				if (item.GetType() == typeof(EventChinese) && !((EventChinese)item).m_isOK)
				{
					((EventChinese)item).Sale_AddSawon_Auto(this);
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				// When nothing comes back, the search simply repeats next frame.
				Passerby passerby = MainManager.Instance.Current_Saleplace.Passerby_Order_LastGet();
				if (passerby != null)
				{
					passerby.Sale_Start_Auto(this);
				}
			}
		}
	}

	/// <summary>
	/// Acts at once and then yields one frame. Each skill type reads the matching table row.
	/// </summary>
	public IEnumerator SkillApply(SkillType _skill)
	{
		SkillData _sData = Singleton<TableDataManager>.Instance.m_SkillData.Find((SkillData find) => find.skill == _skill);
		if (_sData == null)
		{
			Debug.Log("스킬정보가 없단 말입니다.!");
		}
		switch (_skill)
		{
		case SkillType.Dev_1:
		{
			Work_Start(false);
			m_ActionAi.ActionChange_Condition(ActionCallType.Cond_Skill_Dev1);
			StartCoroutine(m_ActionAi.Coroutine_IdleKeep(5f));
			Singleton<PrefabManager>.Instance.Create_Effect(base.transform, _sData.keepTime, EffectType.Skill_Dev1);
			break;
		}
		case SkillType.Dev_2:
		{
			// Gold is A_Plan × B_Product × 10; 30 and 20 give 6000.
			int _money = m_SSIF.m_FinalStat.A_Plan * m_SSIF.m_FinalStat.B_Product * 10;
			Singleton<MainUI>.Instance.GoldPlusEffect(_money);
			// The sawon's world position goes through the main camera to the screen, then to UI
			// world space. It is raised 0.15 so the coins start above the sawon.
			Vector3 startpos = UIManager.Instance.UICamera.ScreenToWorldPoint(MainManager.Instance.MainCamera.WorldToScreenPoint(base.transform.position)) + new Vector3(0f, 0.15f, 0f);
			Singleton<PrefabManager>.Instance.Create_CoinMgr(30, 0.05f, startpos);
			break;
		}
		case SkillType.Dev_3:
		{
			// The percent is (value − 1) × 100, so a value of 1.5 shows "+50%".
			string _str2 = Singleton<TableDataManager>.Instance.GetLocalizeText(29) + " +" + ((_sData.value - 1f) * 100f).ToString() + "%";
			Buff_DevSpeed_Apply(_str2, _sData.value, _sData.keepTime, BuffState.Skill, IndicateTextType.Speed_Plus, EffectType.Skill_Dev3);
			break;
		}
		case SkillType.Sale_1:
		{
			string _str = Singleton<TableDataManager>.Instance.GetLocalizeText(32) + " +" + ((_sData.value - 1f) * 100f).ToString() + "%";
			Buff_SaleSpeed_Apply(_str, _sData.value, _sData.keepTime, BuffState.Skill, IndicateTextType.Speed_Plus, EffectType.Skill_Sale1);
			// Sale_1 also sets rage mode for the same duration as the speed buff.
			StartCoroutine(Coroutine_PasserbyRage(_sData.keepTime));
			break;
		}
		case SkillType.Sale_2:
		{
			string _str3 = Singleton<TableDataManager>.Instance.GetLocalizeText(55) + " +" + ((_sData.value - 1f) * 100f).ToString() + "%";
			Buff_SaleScore_Apply(_str3, _sData.value, _sData.keepTime, BuffState.Skill, IndicateTextType.Score_Plus, EffectType.Skill_Sale2);
			break;
		}
		}
		yield return null;
	}

	/// <summary>
	/// The modifier coroutine, text popup and effect all share the same duration.
	/// </summary>
	public void Buff_DevSpeed_Apply(string _str, float _var, float _keepTime, BuffState _buffState, IndicateTextType _textType, EffectType _effectType)
	{
		StartCoroutine(Coroutine_DevSpeed_Apply(_var, _keepTime, _buffState));
		Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, _str, _textType);
		Singleton<PrefabManager>.Instance.Create_Effect(m_Transform, _keepTime, _effectType);
	}

	/// <summary>
	/// ObjectAction truncates the value, so 2.7 adds and later removes 2. Other BuffState values
	/// change nothing. With a duration of 0 or less, the change is undone on the same frame.
	/// </summary>
	private IEnumerator Coroutine_DevSpeed_Apply(float _var, float _time, BuffState _buffState)
	{
		float delta = 0f;
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_ODSP += (int)_var;
			break;
		case BuffState.Skill:
			m_SDSP *= _var;
			break;
		case BuffState.Event:
			m_EDSP *= _var;
			break;
		}
		while (true)
		{
			delta += Time.deltaTime;
			if (delta >= _time)
			{
				break;
			}
			yield return null;
		}
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_ODSP -= (int)_var;
			break;
		case BuffState.Skill:
			m_SDSP /= _var;
			break;
		case BuffState.Event:
			m_EDSP /= _var;
			break;
		}
		yield return null;
	}

	/// <summary>
	/// Same pattern as the dev speed buff, applied to the dev score fields that Work_Update and
	/// Work_Take read.
	/// </summary>
	public void Buff_DevScore_Apply(string _str, float _var, float _keepTime, BuffState _buffState, IndicateTextType _textType, EffectType _effectType)
	{
		StartCoroutine(Coroutine_DevScore_Apply(_var, _keepTime, _buffState));
		Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, _str, _textType);
		Singleton<PrefabManager>.Instance.Create_Effect(m_Transform, _keepTime, _effectType);
	}

	private IEnumerator Coroutine_DevScore_Apply(float _var, float _time, BuffState _buffState)
	{
		float delta = 0f;
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_ODSC += (int)_var;
			break;
		case BuffState.Skill:
			m_SDSC *= _var;
			break;
		case BuffState.Event:
			m_EDSC *= _var;
			break;
		}
		while (true)
		{
			delta += Time.deltaTime;
			if (delta >= _time)
			{
				break;
			}
			yield return null;
		}
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_ODSC -= (int)_var;
			break;
		case BuffState.Skill:
			m_SDSC /= _var;
			break;
		case BuffState.Event:
			m_EDSC /= _var;
			break;
		}
		yield return null;
	}

	/// <summary>
	/// Same pattern, applied to the sale speed fields.
	/// </summary>
	public void Buff_SaleSpeed_Apply(string _str, float _var, float _keepTime, BuffState _buffState, IndicateTextType _textType, EffectType _effectType)
	{
		StartCoroutine(Coroutine_SaleSpeed_Apply(_var, _keepTime, _buffState));
		Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, _str, _textType);
		Singleton<PrefabManager>.Instance.Create_Effect(m_Transform, _keepTime, _effectType);
	}

	private IEnumerator Coroutine_SaleSpeed_Apply(float _var, float _time, BuffState _buffState)
	{
		float delta = 0f;
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_OSSP += (int)_var;
			break;
		case BuffState.Skill:
			m_SSSP *= _var;
			break;
		case BuffState.Event:
			m_ESSP *= _var;
			break;
		}
		while (true)
		{
			delta += Time.deltaTime;
			if (delta >= _time)
			{
				break;
			}
			yield return null;
		}
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_OSSP -= (int)_var;
			break;
		case BuffState.Skill:
			m_SSSP /= _var;
			break;
		case BuffState.Event:
			m_ESSP /= _var;
			break;
		}
		yield return null;
	}

	/// <summary>
	/// Same pattern, applied to the sale score fields.
	/// </summary>
	public void Buff_SaleScore_Apply(string _str, float _var, float _keepTime, BuffState _buffState, IndicateTextType _textType, EffectType _effectType)
	{
		StartCoroutine(Coroutine_SaleScore_Apply(_var, _keepTime, _buffState));
		Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, _str, _textType);
		Singleton<PrefabManager>.Instance.Create_Effect(m_Transform, _keepTime, _effectType);
	}

	private IEnumerator Coroutine_SaleScore_Apply(float _var, float _time, BuffState _buffState)
	{
		float delta = 0f;
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_OSSC += (int)_var;
			break;
		case BuffState.Skill:
			m_SSSC *= _var;
			break;
		case BuffState.Event:
			m_ESSC *= _var;
			break;
		}
		while (true)
		{
			delta += Time.deltaTime;
			if (delta >= _time)
			{
				break;
			}
			yield return null;
		}
		switch (_buffState)
		{
		case BuffState.ObjectAction:
			m_OSSC -= (int)_var;
			break;
		case BuffState.Skill:
			m_SSSC /= _var;
			break;
		case BuffState.Event:
			m_ESSC /= _var;
			break;
		}
		yield return null;
	}

	/// <summary>
	/// Adds to the current stamina through SetStamina.
	/// </summary>
	public void Buff_Stamina_Apply(string _str, int _value, IndicateTextType _textType)
	{
		m_SSIF.SetStamina(m_SSIF.Stamina + _value);
		Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, _str, _textType);
	}

	/// <summary>
	/// Ends a running gauge early. This score leaves out m_ODSC and is scaled by _value/1000 in
	/// integer math: 7 × 500 / 1000 = 3. Does nothing when not working.
	/// </summary>
	public void Buff_Gauge_Full(string _str, int _value)
	{
		if (Work_Ing)
		{
			Work_SetIng(false);
			DevScore = (int)((m_SSIF.m_FinalStat.B_Product + m_ATDL) / 3 * m_SDSC * m_EDSC);
			DevScore = DevScore * _value / 1000;
			Work_Take(DevScore);
		}
	}

	/// <summary>
	/// Stops stamina drain for _keepTime, with a text popup and effect.
	/// </summary>
	public void BuffStamina_Stop(string _str, float _keepTime, IndicateTextType _textType, EffectType _effectType)
	{
		StartCoroutine(Coroutine_Stamina_Stop(_keepTime));
		Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, _str, _textType);
		Singleton<PrefabManager>.Instance.Create_Effect(m_Transform, _keepTime, _effectType);
	}

	private IEnumerator Coroutine_Stamina_Stop(float _keepTime)
	{
		// Counted, so that when stops overlap only the last one to end lets stamina run again.
		m_StaminaStopCount++;
		m_isStaminaUpdate = false;
		// The wait uses scaled game time.
		yield return new WaitForSeconds(_keepTime);
		if (--m_StaminaStopCount == 0)
			m_isStaminaUpdate = true;
	}

	/// <summary>
	/// Rage is set on whichever target is current at the start, and cleared on whichever is current
	/// at the end.
	/// </summary>
	public IEnumerator Coroutine_PasserbyRage(float _time)
	{
		float delta = 0f;
		m_Passerby_Rage = true;
		if (m_Target_Actor != null)
		{
			m_Target_Actor.Gauge_SetRageMode(true);
		}
		while (true)
		{
			delta += Time.deltaTime;
			if (delta >= _time)
			{
				break;
			}
			yield return null;
		}
		m_Passerby_Rage = false;
		if (m_Target_Actor != null)
		{
			m_Target_Actor.Gauge_SetRageMode(false);
		}
		yield return null;
	}

	/// <summary>
	/// While selling, an auto-sale sawon shows only the auto circle and others show only the plain
	/// one. Outside selling both are hidden.
	/// </summary>
	public void SetCircle(bool Sale)
	{
		if (Sale)
		{
			if (m_ATSL > 0)
			{
				m_Sale_Circle.gameObject.SetActive(false);
				m_Sale_Circle_Auto.gameObject.SetActive(true);
			}
			else
			{
				m_Sale_Circle.gameObject.SetActive(true);
				m_Sale_Circle_Auto.gameObject.SetActive(false);
			}
		}
		else
		{
			m_Sale_Circle.gameObject.SetActive(false);
			m_Sale_Circle_Auto.gameObject.SetActive(false);
		}
	}

	public void ShowChangeStat(SWST _ChangeStat)
	{
		StartCoroutine(ShowText(_ChangeStat));
	}

	/// <summary>
	/// Shows each nonzero stat 0.5 seconds apart. E_Night comes last without a check, since
	/// MakeColorText shows nothing for 0.
	/// </summary>
	private IEnumerator ShowText(SWST _ChangeStat)
	{
		float m_FTime = 0.5f;
		if (_ChangeStat.A_Plan != 0)
		{
			MakeColorText(29, _ChangeStat.A_Plan);
			yield return new WaitForSeconds(m_FTime);
		}
		if (_ChangeStat.B_Product != 0)
		{
			MakeColorText(31, _ChangeStat.B_Product);
			yield return new WaitForSeconds(m_FTime);
		}
		if (_ChangeStat.C_Social != 0)
		{
			MakeColorText(32, _ChangeStat.C_Social);
			yield return new WaitForSeconds(m_FTime);
		}
		MakeColorText(30, _ChangeStat.E_Night);
	}

	/// <summary>
	/// The sign picks the style. A negative value is shown by its size after " - ", so −3 reads
	/// "name - 3".
	/// </summary>
	private void MakeColorText(int _nTableName, int _value)
	{
		if (_value > 0)
		{
			string text = Singleton<TableDataManager>.Instance.GetLocalizeText(_nTableName) + " + " + _value;
			Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, text, IndicateTextType.Speed_Plus);
		}
		else if (_value < 0)
		{
			_value *= -1;
			string text2 = Singleton<TableDataManager>.Instance.GetLocalizeText(_nTableName) + " - " + _value;
			Singleton<PrefabManager>.Instance.Create_IndicateText(m_Transform, text2, IndicateTextType.Speed_Minus);
		}
	}
}
