using UnityEngine;

/// <summary>
/// The main scene's UI root: its camera and the layers that gauges, talk bubbles, effects, event
/// banners and notices are put under.
/// </summary>
public class UIManager : Singleton<UIManager>
{
    public Camera UICamera;
    public Transform UIRoot_Work;
    public Transform UIRoot_Action;
    public Transform UIRoot_Effect;
    public Transform UIRoot_Event;
    public Transform Root_Notice;
}
