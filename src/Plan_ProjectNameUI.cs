using UnityEngine;

/// <summary>
/// The project name step. ProductMakeUI goes straight past it to the plan start, so this screen
/// only starts hidden and is hidden with the others.
/// </summary>
public class Plan_ProjectNameUI : MonoBehaviour
{
	public void Init()
	{
		Hide();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
