/*
 * Shows one SSIF record's 3D puppet in a UI slot: ReMakeSawon destroys any earlier puppet,
 * instantiates a new one under CharacterPos, initialises it, moves it to the UI_3D layer and plays
 * a baked clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class SawonContent : MonoBehaviour {
    public GameObject UI_Character;
    public GameObject CharacterPos;
	private GameObject sawonObj;

	public SSIF data;
	public UI_Character PupetData;

	public void ReMakeSawon(SSIF _data)
	{
		if(sawonObj != null)
		{
			Destroy(sawonObj);
		}
		gameObject.SetActive(true);
		data = _data;
		sawonObj = Singleton<UtilityTools>.Instance.Instantiate_Parent(UI_Character, CharacterPos);
		PupetData = sawonObj.GetComponent<UI_Character>();
		PupetData.Init(data);
		Singleton<UtilityTools>.Instance.ChangeLayersRecursively(CharacterPos.transform, "UI_3D");
		PupetData.m_Man_Animation.Play("M1_500_Baked");
	}
}
