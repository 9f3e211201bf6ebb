using UnityEngine;

/// <summary>
/// The talk bubble over a staff member; BaseAction takes it back to the pool.
/// </summary>
public class ActionTalk : MonoBehaviour
{
    public UILabel lb_Talk;

    public void SetTalk(string _talk)
    {
        lb_Talk.text = _talk;
    }
}
