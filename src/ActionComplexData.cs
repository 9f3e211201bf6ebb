/*
 * Holds one character action entry: its state, step, call condition, animation name and time, and
 * the notice, face and talk it shows.
 */
using UnityEngine;

public class ActionComplexData
{
    public ActionState State;
    public ActionProcessStep ProcessStep;
    public ActionStateType StateType;
    public ActionCallType ConditionType;
    public int NormalActionPercent;
    public string AnimName;
    public ActionImplementType ImplementType;
    public float AnimTime;

    public ActionNoticeType Notice;
    public FaceKind Face;
    public string Talk;
    public int TalkLI;
}
