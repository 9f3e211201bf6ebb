// Stand-in for UnityEngine's built-in components: the camera, renderers, colliders, physics queries and
// animation players. No picture is drawn: they keep the values that the game sets and reads, and the
// clips play on game time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A camera whose screen is its world: one unit is one pixel.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 6.4f;
        public float aspect = 720f / 1280f;
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 size { get { return new Vector2(width, height); } }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public class Mesh : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public void SetTexture(string name, Texture value) { m_Values[name] = value; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Material m_Material;
        public Material sharedMaterial { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
        public Material material { get { return sharedMaterial; } set { m_Material = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>The active collider whose box holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Collider2D hit = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).LastOrDefault(c =>
            {
                Vector2 size = c is BoxCollider2D box ? box.size : new Vector2(1, 1);
                Vector3 centre = c.transform.position + (Vector3)c.offset;
                return Mathf.Abs(origin.x - centre.x) <= size.x / 2 && Mathf.Abs(origin.y - centre.y) <= size.y / 2;
            });
            return new RaycastHit2D { collider = hit };
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationState
    {
        /// <summary>No clip is in the build: every clip lasts one second.</summary>
        public float length = 1f;
        public float time;
        public float speed = 1f;
        public string name;
    }

    /// <summary>The legacy animation player: the clip that plays and its time on the game clock.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Current;

        public AnimationState this[string name]
        {
            get
            {
                if (!m_States.TryGetValue(name, out AnimationState s)) m_States[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool isPlaying { get { return m_Current != null; } }
        public bool IsPlaying(string name) { return m_Current != null && m_Current.name == name; }
        public bool Play(string name) { m_Current = this[name]; m_Current.time = 0f; return true; }
        public void CrossFade(string name) { Play(name); }
        public void Stop() { m_Current = null; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
        /// <summary>No clip is in the build, so no state loops.</summary>
        public bool loop { get; internal set; }
    }

    /// <summary>The animator: its parameters, and the state that they select.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        float m_StateStart;
        public void SetInteger(string name, int value) { m_Parameters[name] = value; m_StateStart = Time.time; }
        public int GetInteger(string name) { return m_Parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        /// <summary>Plays the state from normalizedTime (a clip lasts one second, as every clip here).</summary>
        public void Play(string stateName, int layer, float normalizedTime) { m_Parameters["state"] = stateName; m_StateStart = Time.time - normalizedTime; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = Time.time - m_StateStart };
        }
    }
}
