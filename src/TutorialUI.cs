/*
 * Overlay that lets the player touch one button at a time. ShowButton clones the target under
 * CopyParent at the same position, points go_Arrow at the clone and places four blocker colliders
 * around it; NextStep later removes the clone with DestoryCopy. Show alone dims the screen and
 * resets the blockers for dialogue and panel steps.
 */
using UnityEngine;

public class TutorialUI : Popup {

	public GameObject blackBG;
	public Transform ColliderParent;
	public Transform[] ColliderSet;
	private float ColliderHalfSize = 1500;

	GameObject CopyObj;

	public GameObject go_Arrow;

	public GameObject CopyParent;

	public Tutorial_SelectMaterial Direct_SelectMaterial;
	public Tutorial_SelectMaterial_Input Direct_InputMaterial;
	public Tutorial_PlanInfoMationUI pop_PlanInfoMationUI;
	public Tutorial_PlanResult pop_PlanResult;
	public Tutorial_SellInfoMationUI pop_SellInfoMationUI;
	public Tutorial_SellResult pop_SellResult;

	public Tutorial_SawonInfo pop_SawonInfo;
	public Tutorial_WardrobeStat pop_WardrobeStat;
	public Tutorial_EducationEnd pop_EducationEnd;
	public Tutorial_MnA pop_MnA;
	public Tutorial_Auto pop_Auto;

	public override void Show ()
	{
		blackBG.SetActive (true);
		ResetColiider ();
		base.Show ();
	}

	public void OffBlackBG()
	{
		blackBG.SetActive (false);
	}

	/// <summary>
	/// Leaves blackBG as it is, so the dimming set by the previous Show or OffBlackBG remains.
	/// </summary>
	public void ShowButton(GameObject _target , bool followTarget = false)
	{
		ResetColiider ();
		MakeCopy (_target,followTarget);
		SetCollider ();
		SetArrow ();
		base.Show ();
	}

	void MakeCopy(GameObject _target, bool followTarget)
	{
		CopyObj = Singleton<UtilityTools>.Instance.Instantiate_Parent (_target , CopyParent);

		if (followTarget) {
			CopyTransform ct = CopyObj.AddComponent<CopyTransform> ();
			ct.Init (_target.transform , this);
		}

		CopyObj.transform.position = _target.transform.position;
	}

	void SetArrow()
	{
        go_Arrow.SetActive(true);
		go_Arrow.transform.localScale = Vector3.one;
		go_Arrow.transform.position = CopyObj.transform.position;
	}

	void Update () {
		if (CopyObj != null) {
			// Keeps the arrow on the clone each frame in case the clone moves.
			go_Arrow.transform.position = CopyObj.transform.position;
		}
	}

	public void SetCollider()
	{
		ColliderParent.position = CopyObj.transform.position;

		BoxCollider2D bc = CopyObj.GetComponent<BoxCollider2D> ();

		// Without a BoxCollider2D the blockers stay stacked at the target from ResetColiider, and
		// a click on ColliderSet[0] advances through Onclick instead.
		if (bc == null) {
			UIEventListener.Get(ColliderSet[0].gameObject).onClick = Onclick;
		} else {
			UIButton btn = CopyObj.GetComponent<UIButton> ();
			if (btn != null) {
				btn.enabled = false;
			}

			// The clone's own collider and UIButton are turned off. For a size of (200, 80): x =
			// 100 and y = 40, so the left and right blockers sit at -1600 and 1600 and the top and
			// bottom ones at 1540 and -1540 from the target's centre.
			Vector2 Size = bc.size;

            float x = Size.x / 2;
			float y = Size.y / 2;

			bc.enabled = false;

			ColliderSet[0].localPosition = new Vector3 (-(x+ColliderHalfSize),0,0);
			ColliderSet[1].localPosition = new Vector3 (x + ColliderHalfSize,0,0);
			ColliderSet[2].localPosition = new Vector3 (0,y + ColliderHalfSize,0);
			ColliderSet[3].localPosition = new Vector3 (0,-(y + ColliderHalfSize),0);
		}
	}

	public void ResetColiider()
	{
		ColliderParent.gameObject.SetActive (true);
		ColliderParent.localPosition = Vector3.zero;
		for (int i = 0; i < ColliderSet.Length; i++) {
			ColliderSet [i].localPosition = Vector3.zero;
		}
	}

	public void DestoryCopy()
	{
		if (CopyObj != null) {
			Destroy (CopyObj);
		}
		go_Arrow.SetActive (false);
	}

	void Onclick(GameObject go)
	{
		// The handler is removed before advancing, so one click moves only one step.
		UIEventListener.Get(ColliderSet[0].gameObject).onClick = null;
		Singleton<TutorialManager>.Instance.NextStep ();
	}


}
