/*
 * Floating text that moves from one point to another, briefly grows, fades out and then destroys
 * its own GameObject. Each stage starts the next through tween finish callbacks, so one call to
 * Show runs the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class MoveText : MonoBehaviour
{
    public TweenPosition tw_pos;
    public TweenAlpha tw_alpha;
    public UILabel lb_text;

    public void Show(int text, Vector3 startPos, Vector3 endPos, bool isGood)
    {
        lb_text.text = Singleton<TableDataManager>.Instance.GetLocalizeText(text);

        if (isGood)
        {
            lb_text.color = Singleton<UtilityTools>.Instance.GetNomalizeColor(0, 213, 255);
        }
        else
        {
            lb_text.color = Singleton<UtilityTools>.Instance.GetNomalizeColor(255, 0, 0);
        }

        tw_pos.from = startPos;
        tw_pos.to = endPos;
        tw_pos.eventReceiver = gameObject;
        // The callback is named as a string, so renaming StartScaleTween breaks the chain.
        tw_pos.callWhenFinished = "StartScaleTween";
        tw_pos.PlayForward();
    }

    void StartScaleTween()
    {
        StartCoroutine(ScaleTween());
    }

    IEnumerator ScaleTween()
    {
        // Holds 1.3x scale for half a second before the fade starts.
        gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.5f);
        gameObject.transform.localScale = Vector3.one;
        StartAlphaTween();
    }

    void StartAlphaTween()
    {
        tw_alpha.callWhenFinished = "DestroySelf";
        tw_alpha.eventReceiver = gameObject;
        tw_alpha.PlayForward();
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
