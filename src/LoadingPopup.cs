/*
 * Reports through isShow whether this popup's own GameObject is active.
 */
using UnityEngine;

public class LoadingPopup : Popup 
{
    public GameObject Loading;
    public GameObject LoadingBG;

    public bool isShow()
    {
        return gameObject.activeSelf;
    }

}
