using UnityEngine;
using System.Collections;

/// <summary>
/// The office's extra functions: the screenshot button takes a picture of the screen, then shows
/// the screenshot popup.
/// </summary>
public class AddFunc_Manager : Singleton<AddFunc_Manager>
{
    public IEnumerator Capture()
    {
        // The picture is taken once the frame has been drawn.
        yield return new WaitForEndOfFrame();

        ScreenCapture.CaptureScreenshot("ScreenShot.png");

        Singleton<OfficeUI>.Instance.Popup_SSP.Show();
    }
}
