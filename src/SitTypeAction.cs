/*
 * Plays an action with the worker seated. After the base start, the worker is seated at the desk
 * except during selling. In the planning step, work is turned on only for Action_2000, 2001 and
 * 2320; ActionEnd turns work back on in every case.
 */
using UnityEngine;

public class SitTypeAction : BaseAction {
    public override void Action_Play()
    {
        base.Action_Play();
        if (m_ActionData.ProcessStep != ActionProcessStep.SellState)
        {
            // SetSawonSitPosForSale() 메소드 안에서 HistoryOn 하고 있음.
            m_Sawon.SetSawonSitPos();
        }
        // 기획실 일때 일은 안해도 항상 보여주는걸로 수정.
        if (m_ActionData.ProcessStep == ActionProcessStep.PlanState)
        {
            switch (m_ActionData.State)
            {
                case ActionState.Action_2000:
                case ActionState.Action_2001:
                case ActionState.Action_2320:
                    m_Sawon.Work_SetActive(true);
                    break;
                default:
                    m_Sawon.Work_SetActive(false);
                    break;
            }
        }
    }
    public override void Action_Process()
    {
        base.Action_Process();
    }

    public override void ActionEnd()
    {
        // Work is turned on after every seated action, whatever the planning-step switch chose.
        base.ActionEnd();

        if (m_Sawon != null)
        {
            m_Sawon.Work_SetActive(true);
        }
    }
}
