/*
 * Scrolls a notice label from right to left across a span sized to its text. Each EndTween call
 * counts one pass: the tween replays until EndloopCount passes are reached, then the notice hides
 * itself.
 */
using UnityEngine;

public class MoveNotice : MonoBehaviour {

    public TweenPosition Tp;

    public UILabel lb_Notice;

    float moveDistance = 0;
    int loopCount = 0;
    float moveTime = 0;
    float startPos = 400;
    float gap = 100;
    int EndloopCount = 2;

    public void Show(string _text)
    {
        loopCount = 0;
        lb_Notice.text = _text;
        // Travel covers the start offset, the label width and a gap at 100 units per second; a
        // 300-wide label gives 800 units, ending at x = -800 after 8 seconds.
        moveDistance = startPos + lb_Notice.localSize.x + gap;
        moveTime = moveDistance / 100;
        Tp.from = new Vector3(startPos, 0, 0);
        Tp.to = new Vector3(-moveDistance, 0, 0);
        Tp.duration = moveTime;
        Tp.ResetToBeginning();
        Tp.PlayForward();
        this.gameObject.SetActive(true);
    }

    public void Hide() {
        this.gameObject.SetActive(false);
    }

    public void EndTween() {
        loopCount++;
        if(loopCount>= EndloopCount) {
            loopCount = 0;
            Hide();
        }
        else {
            Tp.ResetToBeginning();
            Tp.PlayForward();
        }
    }

}
