// Stand-in for UnityEngine's built-in components: the camera, renderers, colliders and animation players.
// No picture is drawn: they keep the values that the game sets and reads.
using UnityEngine;

namespace UnityEngine
{
    /// <summary>A camera whose screen is its world: one unit is one pixel.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
    }
}
