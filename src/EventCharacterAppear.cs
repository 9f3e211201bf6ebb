/*
 * Shows a banner for one of four event characters. Show picks a localized title by SawonID, copies
 * it to a shadow label, plays the start sound and activates the object. Hide and EndAnim
 * deactivate it.
 */
using UnityEngine;

public class EventCharacterAppear : MonoBehaviour {

    public UILabel lb_Title;
    public UILabel lb_Shadow;

    public void Show( SawonID type )
    { 
        switch( type )
        {
        case SawonID.Event_Rich     : lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText( 410 ); break;
        case SawonID.Event_Thief    : lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText( 409 ); break;
        case SawonID.Event_Gundal   : lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText( 411 ); break;
        case SawonID.Event_Baedal   : lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText( 412 ); break;
        // Any other ID returns at once, leaving the labels, the sound and the visibility
        // unchanged.
        default: return;
        }
        lb_Shadow.text = lb_Title.text;

        Singleton<SoundManager>.Instance.PlaySound( SoundType.Start, false );

        gameObject.SetActive( true );
    }

    public void Hide()
    {
        gameObject.SetActive( false );
    }

    public void EndAnim()
    {
        Hide();
    }
}
