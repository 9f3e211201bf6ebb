using UnityEngine;

/// <summary>
/// Base of the screens that open over the game: Show opens it and puts it on the back key's list,
/// Hide closes it and takes it off.
/// </summary>
public class Popup : MonoBehaviour
{
    public virtual void Show()
    {
        if (!gameObject.activeSelf)
            BackButtonManager.Instance.PushList(this);
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
        BackButtonManager.Instance.PopList(gameObject);
    }
}
