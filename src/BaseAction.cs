/*
 * Base behaviour for one action of a worker driven by Action_AI. Action_Init stores the worker,
 * the AI and the action data. Action_Play then starts the animation and face, an optional
 * clickable notice bubble, an optional timed speech bubble and a sound chosen by the action state.
 * CheckEndAnimation reports when the action is done, and ActionEnd stops the sound and returns the
 * pooled bubble and finger objects. OnDestroy also calls ActionEnd, so cleanup happens however the
 * action is torn down, and subclasses reuse these steps through the base calls.
 */
using UnityEngine;

public class BaseAction : MonoBehaviour {
    protected Sawon m_Sawon = null; // 사원 정보
    protected Action_AI m_ActionAI = null;

    public ActionComplexData m_ActionData = null; // Action data

	/// <summary>
	/// ActionEnd sets this flag so CheckEndAnimation reports completion at once. It is private, so
	/// each subclass keeps its own flag.
	/// </summary>
	private bool m_isBreakAction = false;

    // 말풍선 관련 //
    //
    private GameObject m_NoticeObject = null; // 말풍선 오브젝트
    private Finger m_FingerNotice = null; // 손가락 오브젝트

    //
    //////////////////

	// 말 관련 //////
	private GameObject m_TalkObject = null;
	// /////////////

    // MoveDirectAuto
    private float pre_X = 0.0f;
    
    /// <summary>
    /// This must run before Action_Play, because every later call acts on the worker taken from the
    /// AI here.
    /// </summary>
    public void Action_Init(Action_AI _Ai, ActionComplexData ActionData)
    {
        m_Sawon = _Ai.m_Sawon;
        m_ActionAI = _Ai;
        m_ActionData = ActionData;
    }
    public virtual void Action_Play()
    {
        m_Sawon.SetAnimation(m_ActionData.AnimName);

        // Rest actions play faster: at a random 1.5 to 2.5 times speed, or at a fixed 2.0 while
        // the company is in the Plan_Planing step.
        if (m_ActionAI.m_StateType == Sawon_Base.SawonStateType.RestState)
        {
            if (CompanyManager.Instance.m_MyCompanyInfo.productStep != ProductStep.Plan_Planing)
            {
                float speed = Random.Range(1.5f, 2.5f);
                m_Sawon.SetAnimationSpeed(m_ActionData.AnimName, speed);
            }
            else
            {
                m_Sawon.SetAnimationSpeed(m_ActionData.AnimName, 2.0f);
            }
        }

        // Face
        m_Sawon.SetFace(m_ActionData.Face);

		m_isBreakAction = false;

        // Notice
        if (m_ActionData.Notice != ActionNoticeType.None)
        {
            // The click handler is attached to the bubble, so NoticeOnClick can wake the worker
            // from the UI.
            m_NoticeObject = PrefabManager.Instance.Create_Noitce(m_Sawon.transform, m_ActionData.Notice);
            FingerNotice_Create();
            UIEventListener.Get(m_NoticeObject).onClick = NoticeOnClick;
        }


        // Talk
		if (!TableDataManager.Instance.GetLocalizeText(m_ActionData.TalkLI).Equals(string.Empty)) {

			// Talk is skipped for actions with no localized text. During rest it shows with a 40
			// percent chance, because rolls from 0 to 59 out of 0 to 99 suppress it.
			bool canTalk = true;
			if (m_ActionAI.m_StateType == Sawon_Base.SawonStateType.RestState) {
				int randomCheck = Random.Range (0, 100);
				if (randomCheck < 60) {
					canTalk = false;
				}
			}
			if (canTalk) {

				// The localized text holds several lines separated by '/', and one is picked at
				// random; the text "Hi/Hello" yields either word.
				string[] strArr = TableDataManager.Instance.GetLocalizeText (m_ActionData.TalkLI).Split ('/');
				int randx = Random.Range (0, strArr.Length);
				string Talk = strArr [randx];
				m_TalkObject = PrefabManager.Instance.Create_ActionTalk (m_Sawon.transform, Talk);

				// The bubble is returned to the pool after 3 seconds, unless ActionTalkRestore
				// runs earlier and cancels this invoke.
				Invoke ("ActionTalkRestore", 3.0f);
			}
		}


		// sound
		switch (m_ActionData.State) {
		case ActionState.Action_1101:
		case ActionState.Action_1102:
			SoundManager.Instance.PlaySound_Ref (SoundType.Snoring);
			break;
		case ActionState.Action_2000:
			SoundManager.Instance.PlaySound_Ref (SoundType.Keyboard_002);
			break;
		case ActionState.Action_2101:
		case ActionState.Action_2102:
			SoundManager.Instance.PlaySound_Ref (SoundType.Snoring);
			break;
		case ActionState.Action_2320:
			SoundManager.Instance.PlaySound_Ref (SoundType.Keyboard_001);
			break;
		default:
			break;
		}
    }
    public virtual void Action_Process()
    {

    }

    public virtual bool CheckEndAnimation()
    {
		if (m_isBreakAction) {
			return true;
		}

        // An AnimTime of -1 marks an action that never ends on its own, only through ActionEnd.
        // Otherwise, completion follows the worker's m_CurClip_Play flag.
        if (m_ActionData.AnimTime == -1.0f)
            return false;

        if (m_Sawon.m_CurClip_Play == false)
            return true;

        return false;
    }
    public virtual void ActionEnd()
    {
		// Without action data the state is unknown, so only the snoring sound is stopped.
		if (m_ActionData != null) {
			switch (m_ActionData.State) {
			case ActionState.Action_1101:
			case ActionState.Action_1102:
				SoundManager.Instance.StopSound_Ref (SoundType.Snoring);
				break;
			case ActionState.Action_2000:
				SoundManager.Instance.StopSound_Ref (SoundType.Keyboard_002);
				break;
			case ActionState.Action_2101:
			case ActionState.Action_2102:
				SoundManager.Instance.StopSound_Ref (SoundType.Snoring);
				break;
			case ActionState.Action_2320:
				SoundManager.Instance.StopSound_Ref (SoundType.Keyboard_001);
				break;
			default:
				break;
			}
		} else {
			SoundManager.Instance.StopSound_Ref (SoundType.Snoring);
		}
		m_isBreakAction = true;

        // Notice
        if (m_NoticeObject != null)
        {
		Anim_Control noti = m_NoticeObject.GetComponentInChildren<Anim_Control>();
            // A bubble whose Loop_End is already true is left alone. NoticeOnClick sets that flag
            // when the bubble is clicked and clears the reference.
            if (noti.Loop_End == false)
            {
                // 정상적으로 종료되지 않았기 때문에 강제로 손가락 오브젝트 파괴 시킨다.
                ObjectPool.Instance.Restore(m_NoticeObject);
                m_NoticeObject = null;
            }
        }

        // Notice Finger
        FingerNotice_Delete();

		// Talk
		ActionTalkRestore();
        
    }
    public virtual void OnDestroy()
    {
        // 액션이 종료되는 타입이 다양하기 때문에 강제로 넣어준다.
        ActionEnd();
    }


    // Notice Package
    // ------------------------------------
    public void NoticeOnClick(GameObject obj)
    {
    // 클릭 되었을때 재화 움직이는 모션 추가.

        switch (m_ActionData.Notice)
        {
            case ActionNoticeType.ZZZ:
            case ActionNoticeType.DREAM:
                {
                    Anim_Control noti = m_NoticeObject.GetComponentInChildren<Anim_Control>();
                    if (noti.Loop_End == false)
                    {
                        SoundManager.Instance.PlaySound(SoundType.Gold_get, false);

                        noti.Loop_End = true;

                        // 재화 이펙트 추가
                        Vector3 startPos = m_NoticeObject.GetComponentInChildren<UISprite>().transform.position;
                        // The reward scales with rank and years. For example, rank 2 with 3 years
                        // gives index 13 and a reward of 2600; a DREAM notice pays 70 percent of
                        // that, 1820.
                        int index = (int)m_Sawon.m_SSIF.Rank * 5 + m_Sawon.m_SSIF.YearCnt;
                        int addedValue = index * 200;

                        // 쌍을 이루는 액션이 모두 깨있어서 nagative일 경우에도 재화가 잘 나오도록 수정
                        if (m_ActionData.Notice == ActionNoticeType.DREAM)          // 해당 액션이 nagative라고 가정.
                        {
                            addedValue = addedValue * 70 / 100;           // 지금하는 액션이 부정 이기 때문에 0.7배를 곱해준다.            
                        }

                        PrefabManager.Instance.Create_GoldPlus(startPos, MainUI.Instance.go_MoneyIcon.transform.position, 1.5f, addedValue);

                        // Clicking wakes the worker through the AI. The handler is then removed
                        // and the reference cleared, so neither a second click nor ActionEnd acts
                        // on this bubble again.
                        m_ActionAI.ActionChange_Condition(ActionCallType.Cond_WakeUp);
                        UIEventListener.Get(m_NoticeObject).onClick -= NoticeOnClick;
                        m_NoticeObject = null;
                    }
                }
                break;
        }
    }

	// 말하기 관련
	public void ActionTalkRestore(){

		// This does nothing when no bubble is shown, so it can run both from the timed invoke and
		// from ActionEnd.
		if (m_TalkObject != null) {
			ObjectPool.Instance.Restore (m_TalkObject);
			m_TalkObject = null;

			CancelInvoke ("ActionTalkRestore");
		}
	}

    /// <summary>
    /// 손가락 모션을 생성시킨다.
    /// </summary>
    public void FingerNotice_Create()
    {
        // The finger hint is shown only while the ProductLevel of the company is below 3.
        if (m_FingerNotice == null && CompanyManager.Instance.m_MyCompanyInfo.ProductLevel < 3)
        {
            GameObject finger = PrefabManager.Instance.Create_FingerNotice(m_NoticeObject.transform, true);
            m_FingerNotice = finger.GetComponent<Finger>();
        }
    }

    /// <summary>
    /// 손가락 모션을 파괴
    /// </summary>
    public void FingerNotice_Delete()
    {
        if (m_FingerNotice != null)
        {
            ObjectPool.Instance.Restore(m_FingerNotice.gameObject);
            m_FingerNotice = null;
        }
    }


    /// <summary>
    /// 랜덤으로 액션중 이동할때 좌표값을 체크해서 방향을 바꿔주기 위함, 혹시돌아댕길 필요 있을라나
    /// </summary>
    public void MoveDirectAuto()
    {
        // Turns the worker to face its horizontal motion: a rising x sets 180 degrees of yaw and a
        // falling x sets 0. A pre_X of exactly 0 is treated as having no previous sample, so the
        // first call only records the position.
        float delta = (m_Sawon.transform.position.x - pre_X);
        if (delta > 0.0f && pre_X != 0.0f)
        {
            m_Sawon.m_Transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        else if (delta < 0.0f && pre_X != 0.0f)
        {
            m_Sawon.m_Transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        pre_X = m_Sawon.transform.position.x;
    }
}
