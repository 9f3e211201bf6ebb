/*
 * Shows a yes/no confirmation whose title and description come from localized text IDs given by
 * the caller, and runs the caller's callback only on confirm. Show stores the callback, rebinds
 * both buttons and fills every label each time. Cancel only hides, and it plays a different click
 * sound.
 */
using UnityEngine;

public class EndGamePopup : Popup 
{
    public UILabel lb_Title;
    public UILabel lb_Desc;

    public GameObject btn_Confirm;
    public UILabel lb_Confirm;

    public GameObject btn_Cancel;
    public UILabel lb_Cancel;

    public GameObject go_Noti;

    public delegate void del_CallBack();

    del_CallBack del_Yes;

    public void Show(int title, int desc, del_CallBack _del_Yes)
    {
        base.Show ();
        
        // Each Show replaces the stored callback, so only the most recent caller's action can run.
        del_Yes = _del_Yes;

        UIEventListener.Get(btn_Confirm).onClick = Onclick;
        UIEventListener.Get(btn_Cancel).onClick = Onclick;
        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText (title);
        lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText (desc);

        lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText (13);
        lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText (14);
    }

    public void Onclick(GameObject go)
    {
        if(btn_Confirm == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            // Hide comes first, so the popup is already hidden when the callback runs. With a null
            // callback, confirm only closes the popup.
            Hide ();

            if(del_Yes!=null)
                del_Yes();
        }
        else if(btn_Cancel == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
            Hide ();
        }
    }
}
