using UnityEngine;

namespace Data
{
    /// <summary>
    /// A stat change that pops up beside a stat ("+3", "-2") and goes away with its animation.
    /// </summary>
    public class AnimationText : MonoBehaviour
    {
        public UILabel lb_Text;

        // 애니메이션 시간 (초)
        public float m_ShowTime = 1.0f;

        public void SetText(string _text, bool _isMinus = false)
        {
            lb_Text.text = _text;
            lb_Text.color = _isMinus ? Color.red : Color.yellow;

            // The owner keeps the object in a list and checks it for null, since it ends itself.
            Destroy(gameObject, m_ShowTime);
        }
    }
}
