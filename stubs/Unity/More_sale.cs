// Stand-in for UnityEngine's Animator (more of it): Play of a state from a given point of its time.
namespace UnityEngine
{
    public partial class Animator
    {
        /// <summary>Plays the state from normalizedTime (a clip lasts one second, as every clip here).</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_Parameters["state"] = stateName;
            m_StateStart = Time.time - normalizedTime;
        }
    }
}
