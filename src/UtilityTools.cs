/*
 * Stateless helpers for a Unity and NGUI scene: parenting cloned prefabs, formatting second counts
 * as clock text, setting layers down a hierarchy, converting 0–255 colors, picking a 2D collider
 * under a screen point, styling currency labels and counting decimal digits. SetLabelColor builds
 * its colors through GetNomalizeColor. MakeTimeFromSecond has two overloads: one formats the gap
 * between an end and a now, the other formats a plain seconds count without an hour field.
 */
using UnityEngine;
using System;
using LitJson;

public class UtilityTools : Singleton<UtilityTools> {


    public GameObject Instantiate_Parent(GameObject go, GameObject target)
    {
        GameObject g_Obj = Instantiate(go);
        // Assigning parent this way keeps the world pose, so the three resets below are what put
        // the clone at the target's origin with unit scale and no rotation.
        g_Obj.transform.parent = target.transform;
        g_Obj.transform.localScale = Vector3.one;
        g_Obj.transform.localPosition = Vector3.zero;
        g_Obj.transform.localRotation = Quaternion.identity;
        return g_Obj;
    }

    public string MakeTimeFromSecond(int End, int Now)
    {
        // Example: End 4000, Now 0 gives 66 minutes and 40 seconds; 66 / 60 is 1 hour, so minutes
        // become 6 and the text is "01:06:40". Under an hour only "MM:SS" is produced.
        int Remaintime = End - Now;

        Int32 retBackTime = Remaintime / 60;

        int uiBackTimeS = Remaintime % 60;

        int showHour = retBackTime / 60;

        if (showHour > 0)
        {
            retBackTime = retBackTime % 60;
            return showHour.ToString("00") + ":" + retBackTime.ToString("00") + ":" + uiBackTimeS.ToString("00");
        }
        else
        {
            return retBackTime.ToString("00") + ":" + uiBackTimeS.ToString("00");
        }
    }

    public string MakeTimeFromSecond(int Now)
    {
        int Remaintime = Now;

        Int32 retBackTime = Remaintime / 60;

        int uiBackTimeS = Remaintime % 60;

        // No hour split here, so 4000 seconds gives "66:40".
        return retBackTime.ToString("00") + ":" + uiBackTimeS.ToString("00");

    }
    public void ChangeLayersRecursively(Transform trans, string name)
    {
        // Every descendant, at any depth, gets the same layer through the recursion below.
        trans.gameObject.layer = LayerMask.NameToLayer(name);
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, name);
        }
    }

    public Color GetNomalizeColor(int r, int g, int b)
    {
        // Example: (255, 128, 0) becomes (1, about 0.502, 0); alpha is left at 1.
        float red = r / 255f;
        float green = g / 255f;
        float blue = b / 255f;

        return new Color(red, green, blue);
    }

    public GameObject Ray_2D(GameObject go, Vector3 pos)
    {
        Camera object_Camera = NGUITools.FindCameraForLayer(go.layer);
        Vector2 touchPos = object_Camera.ScreenToWorldPoint(pos);
        // A zero direction makes the raycast a point test, so only a 2D collider under the touch
        // position counts; with none, null is returned.
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero, 500f);
        return hit.collider != null ? hit.collider.gameObject : null;
    }

    public void SetLabelColor(UILabel lb, int _Type, UISprite sp = null)
    {

        if (lb != null)
        {
            lb.applyGradient = true;
            lb.effectStyle = UILabel.Effect.Outline8;
            
        }

        // Types 0 to 4 pick gold, cash, key, Price_u and UnionPoint styles; any other value only
        // gets the gradient and outline set above. Either the label or the sprite may be null.
        if (_Type == 0)
        {
           
            // Coin Color
            if (lb != null)
            {
                lb.color = Color.white;
                lb.gradientTop = GetNomalizeColor(255, 237, 0);
                lb.gradientBottom = GetNomalizeColor(255, 174, 0);
                lb.effectColor = GetNomalizeColor(110, 65, 13);
            }
            if (sp != null)
                sp.spriteName = "gold";
        }
        else if (_Type == 1)
        {
            // Cash Color
            if (lb != null)
            {
                lb.color = GetNomalizeColor(255, 128, 128);
                lb.gradientTop = Color.white;
                lb.gradientBottom = GetNomalizeColor(255, 157, 131);
                lb.effectColor = GetNomalizeColor(137, 0, 0);
            }
            if (sp != null)
                sp.spriteName = "Cash";
        }
        else if(_Type == 2)
        {
            if (lb != null)
            {
                lb.color = Color.white;
                lb.gradientTop = GetNomalizeColor(187, 187, 187);
                lb.gradientBottom = GetNomalizeColor(110, 110, 110);
                lb.effectColor = Color.white;
            }
            if (sp != null)
                sp.spriteName = "key";
        }
        else if (_Type == 3)
        {
            if (lb != null)
            {
                lb.color = GetNomalizeColor(219, 255, 184);
                lb.gradientTop = Color.white;
                lb.gradientBottom = GetNomalizeColor(33, 165, 184);
                lb.effectColor = Color.white;
            }
            if (sp != null)
                sp.spriteName = "Price_u";
        }
        else if (_Type == 4)
        {
            if (lb != null)
            {
                lb.color = GetNomalizeColor(184, 252, 255);
                lb.gradientTop = Color.white;
                lb.gradientBottom = GetNomalizeColor(0, 202, 255);
                lb.effectColor = GetNomalizeColor(0, 109, 216);
            }
            if (sp != null)
                sp.spriteName = "UnionPoint";
        }
    }

    public int GetINT_Length(long nValue) {
        int ReturnValue = 1;
        long Calc = 10;
        // Divides by growing powers of ten until the quotient is 0. Example: 12345 stops at
        // 100000, giving 5; 0 and 9 give 1; -42 gives 2, because integer division truncates toward
        // zero.
        while (true)
        {
            if (nValue / Calc == 0)
            {
                break;
            }
            else
            {
                ReturnValue += 1;
                Calc *= 10;
            }
        }
        return ReturnValue;
    }


}
