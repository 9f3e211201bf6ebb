/*
 * Dialogue box for tutorial steps, with a face made of three sprites. TutorialManager calls Show
 * with a localization key and then SetFace; while the box is active, Update handles taps: a tap on
 * unfinished text skips it to the end, and a tap on finished text hides the box and calls
 * TutorialManager.NextStep.
 */
using UnityEngine;


/// <summary>
/// Serious variants show the eyebrow sprite, EyesOpen variants use the second eye sprite and Smile
/// variants the second mouth sprite.
/// </summary>
public enum TutorialFace{
	Normal,
	Normal_Serious,
	EyesOpen,
	EyesOpen_Smile,
	EyesOpen_Serious,
	EyesOpen_Smile_Serious,
}

public class TutorialText : MonoBehaviour {

	public LabelText lb_Text;
	public GameObject go_MoveArrow;

	public UISprite sp_EyeBrow;
	public UISprite sp_Eye;
	public UISprite sp_Mouse;

	public void Show(int localText)
	{
		string str = Singleton<TableDataManager>.Instance.GetLocalizeText (localText);
		lb_Text.SetText (str);
		go_MoveArrow.SetActive (false);
		gameObject.SetActive (true);
	}

	void Update()
	{
		// Update runs only while the box is active, so taps are read only after Show and stop
		// after Hide.
		if (Input.GetMouseButtonDown (0)) {
			if(lb_Text.isEnd){
				Hide ();
				Singleton<TutorialManager>.Instance.NextStep();
			}
			else{
				go_MoveArrow.SetActive (true);
				lb_Text.Skip ();
			}
		}

		// Shows the continue arrow once the text finishes on its own as well, not only after a
		// skip.
		if (lb_Text.isEnd) {
			go_MoveArrow.SetActive (true);
		}
	}

	public void Hide()
	{
		go_MoveArrow.SetActive (false);
		gameObject.SetActive (false);
	}

	public void SetFace(TutorialFace face)
	{
		switch(face){
			case TutorialFace.Normal:
				sp_EyeBrow.gameObject.SetActive (false);
				sp_Eye.spriteName = "carf_eye01";
				sp_Mouse.spriteName = "carf_mouth01";
				break;
			case TutorialFace.Normal_Serious:
				sp_EyeBrow.gameObject.SetActive (true);
				sp_Eye.spriteName = "carf_eye01";
				sp_Mouse.spriteName = "carf_mouth01";
				break;
			case TutorialFace.EyesOpen:
				sp_EyeBrow.gameObject.SetActive (false);
				sp_Eye.spriteName = "carf_eye02";
				sp_Mouse.spriteName = "carf_mouth01";
				break;
			case TutorialFace.EyesOpen_Smile:
				sp_EyeBrow.gameObject.SetActive (false);
				sp_Eye.spriteName = "carf_eye02";
				sp_Mouse.spriteName = "carf_mouth02";
				break;
			case TutorialFace.EyesOpen_Serious:
				sp_EyeBrow.gameObject.SetActive (true);
				sp_Eye.spriteName = "carf_eye02";
				sp_Mouse.spriteName = "carf_mouth01";
				break;
			case TutorialFace.EyesOpen_Smile_Serious:
				sp_EyeBrow.gameObject.SetActive (true);
				sp_Eye.spriteName = "carf_eye02";
				sp_Mouse.spriteName = "carf_mouth02";
				break;
		}
	}
}
