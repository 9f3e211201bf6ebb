using UnityEngine;
using System.Collections;

/// <summary>
/// The office's extra functions: the screenshot button takes a picture of the screen and hands it
/// to the phone (Native_Brige.SaveImageFile), then shows the screenshot popup.
/// </summary>
public class AddFunc_Manager : Singleton<AddFunc_Manager>
{
    public IEnumerator Capture()
    {
        // The picture is read once the frame has been drawn.
        yield return new WaitForEndOfFrame();

        Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        tex.Apply();
        Native_Brige.SaveImageFile(tex.EncodeToPNG());

        Singleton<OfficeUI>.Instance.Popup_SSP.Show();
    }
}
