using UnityEngine;

/// <summary>
/// The pointer to the material amount input, shown while the tutorial highlights it. It has no
/// button of its own: the tap on the highlighted input moves the tutorial on.
/// </summary>
public class Tutorial_SelectMaterial_Input : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
