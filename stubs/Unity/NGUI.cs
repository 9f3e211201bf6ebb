// Stand-in for NGUI, the screens' widget kit: the widgets keep their values and do their work on game time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Widgets that only hold their values, with tweens that move on game time.
/// UIScrollView.ResetPosition only moves the view's own local position to zero, while NGUI fits the
/// content into the panel's bounds. UICenterOnChild.Recenter picks the first child, where NGUI
/// picks the child closest to the panel's centre. NGUITools.FindCameraForLayer ignores the layer
/// and returns the first camera found, where NGUI looks for a camera whose culling mask holds that
/// layer.
/// </summary>
public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100, height = 100;
    public override float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public string text = "";
    public int fontSize = 20;
    public bool applyGradient;
    public Color gradientTop = Color.white, gradientBottom = Color.white, effectColor = Color.white;
    public Effect effectStyle;
}

public class UIBasicSprite : UIWidget
{
    public enum Flip { Nothing, Horizontally, Vertically, Both }
    public Flip flip;
    public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
    public string spriteName = "";
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}

public class UIPanel : UIRect
{
    public int depth;
}

/// <summary>Lays its active children out in cells, a row of maxPerLine at a time (0: one line).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement;
    public float cellWidth = 200f, cellHeight = 200f;
    public int maxPerLine;
    public bool hideInactive = true;

    public List<Transform> GetChildList()
    {
        return transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf).ToList();
    }

    public void Reposition()
    {
        int x = 0, y = 0;
        foreach (Transform t in GetChildList())
        {
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { transform.localPosition = Vector3.zero; }
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; private set; }
    public void CenterOn(Transform target) { centeredObject = target == null ? null : target.gameObject; }
    public void Recenter() { CenterOn(transform.childCount > 0 ? transform.GetChild(0) : null); }
}

/// <summary>A button: while it is not enabled a tap does nothing.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIInput : MonoBehaviour
{
    public string value = "";
    public UILabel label;
}

/// <summary>The callbacks of a touch on its object; Device.Tap calls onClick.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick, onDragEnd;
    public VectorDelegate onDrag;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go) { return go.GetComponent<UIEventListener>(); }
}

/// <summary>Moves its value from `from` to `to` over `duration` of game time, then calls onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f, delay;
    public List<Action> onFinished = new List<Action>();
    public GameObject eventReceiver;
    public string callWhenFinished;
    float m_Time;
    bool m_Forward = true;

    protected abstract void OnUpdate(float factor);

    public void ResetToBeginning() { m_Time = 0f; OnUpdate(m_Forward ? 0f : 1f); }
    public void PlayForward() { m_Forward = true; enabled = true; }

    void Update()
    {
        m_Time += Time.deltaTime;
        float f = duration <= 0f ? 1f : Mathf.Clamp01((m_Time - delay) / duration);
        OnUpdate(m_Forward ? f : 1f - f);
        if (m_Time - delay >= duration)
        {
            enabled = false;
            m_Time = 0f;
            foreach (Action a in onFinished.ToList()) a();
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    protected override void OnUpdate(float f)
    {
        UIRect rect = gameObject.GetComponents<UIRect>().FirstOrDefault();
        if (rect != null) rect.alpha = from + (to - from) * f;
    }
}

public static class NGUITools
{
    public static Camera FindCameraForLayer(int layer) { return UnityEngine.Object.FindObjectOfType<Camera>(); }
}
