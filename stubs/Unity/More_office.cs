// Stand-in for UnityEngine (more of it, for the office's scripts): the components of a subtree by
// type, whether an animator state loops, and Mathf's Max and CeilToInt.
using System;
using System.Linq;

namespace UnityEngine
{
    public partial class Component
    {
        /// <summary>The components of that type on this object and its active children.</summary>
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<Component>(includeInactive).Where(c => type.IsInstanceOfType(c)).ToArray();
        }
    }

    public partial struct AnimatorStateInfo
    {
        /// <summary>No clip is in the build, so no state is a looping one.</summary>
        public bool loop { get; internal set; }
    }

    public static partial class Mathf
    {
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }
}
