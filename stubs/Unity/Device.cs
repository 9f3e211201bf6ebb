// Stand-in for the phone's screen and touch: taps and typing on the NGUI objects by name, the back key,
// and a reading of what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Device
{
    /// <summary>The active object of that name, or of a path ending in it; NAME#N is the Nth of several (from 1),
    /// and several without a number is an error.</summary>
    public static GameObject Find(string name)
    {
        int index = 0, mark = name.LastIndexOf('#');
        if (mark > 0 && int.TryParse(name.Substring(mark + 1), out index)) name = name.Substring(0, mark);
        List<GameObject> found = Engine.AllObjects().Where(g => g.activeInHierarchy
            && (g.name == name || Engine.PathOf(g) == name || Engine.PathOf(g).EndsWith("/" + name))).ToList();
        if (found.Count == 0 || index > found.Count) throw new ArgumentException("Nothing named '" + name + "' is on the screen.");
        if (index > 0) return found[index - 1];
        if (found.Count > 1)
            throw new ArgumentException("'" + name + "' could be: " + string.Join(", ", found.Select(Engine.PathOf)));
        return found[0];
    }

    /// <summary>Touches the object: its NGUI click runs unless its button is disabled, and the next frame sees the touch.</summary>
    public static void Tap(string name)
    {
        GameObject go = Find(name);
        Input.QueueTap();
        UIButton button = go.GetComponents<UIButton>().FirstOrDefault();
        if (button != null && !button.isEnabled) return;
        go.SendMessage("OnClick");
        UIEventListener listener = go.GetComponents<UIEventListener>().FirstOrDefault();
        // As Unity, an exception in the handler is logged and the game goes on.
        try { if (listener != null && listener.onClick != null) listener.onClick(go); }
        catch (Exception e) { Engine.Fail(e); }
    }

    /// <summary>A finger dragged over the object by (x, y) pixels, then lifted: its NGUI drag, then its drag end.</summary>
    public static void Drag(string name, float x, float y)
    {
        GameObject go = Find(name);
        UIEventListener listener = go.GetComponents<UIEventListener>().FirstOrDefault();
        if (listener == null) return;
        if (listener.onDrag != null) listener.onDrag(go, new Vector2(x, y));
        if (listener.onDragEnd != null) listener.onDragEnd(go);
    }

    /// <summary>A touch on the screen where no button is.</summary>
    public static void Touch() { Input.QueueTap(); }

    /// <summary>The phone's back key, seen in the next frame.</summary>
    public static void Back() { Input.QueueKey(KeyCode.Escape); }

    public static void Type(string name, string text)
    {
        GameObject go = Find(name);
        UIInput input = go.GetComponents<UIInput>().FirstOrDefault();
        UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
        if (input == null && label != null) { label.text = text; return; }
        input = input ?? go.GetComponentInChildren<UIInput>();
        input.value = text;
        if (input.label != null) input.label.text = text;
    }

    /// <summary>The active labels, sprites and buttons, in the order of the hierarchy.</summary>
    public static string Look()
    {
        var sb = new StringBuilder();
        foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy))
        {
            string path = Engine.PathOf(go);
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is UILabel label && label.text.Length > 0 && label.enabled) sb.AppendLine(path + ": \"" + label.text + "\"");
                else if (c is UISprite sprite && sprite.spriteName.Length > 0 && sprite.enabled) sb.AppendLine(path + ": [" + sprite.spriteName + "]");
                else if (c is UIButton button) sb.AppendLine(path + ": <button" + (button.isEnabled ? "" : ", disabled") + ">");
                else if (c is UIEventListener listener && listener.onClick != null && go.GetComponents<UIButton>().Length == 0) sb.AppendLine(path + ": <button>");
                else if (c is UIInput input) sb.AppendLine(path + ": <input \"" + input.value + "\">");
            }
        }
        return sb.ToString();
    }
}
