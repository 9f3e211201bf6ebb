using UnityEngine;
using System;
using System.Collections.Generic;

public class PartsManager : MonoBehaviour
{
    public enum eEpuipPos
    {
        Head,
        Hair,
        Face,
        Body,
        ArmL,
        ArmR,
        LegL,
        LegR,
        Skirt
    }

    [Serializable]
    public class Parts_Info
    {
        public eEpuipPos Epuip;
        public GameObject Parts_Renderer;
    }

    /// <summary>
    /// One entry a slot, its renderer being the character's child named after the slot. The
    /// prefab's inspector held this list; it is made on first use, inactive or not, and a copy of
    /// the character makes its own from its own children.
    /// </summary>
    public List<Parts_Info> m_Parts_Renderers
    {
        get
        {
            if (m_Parts_List.Count == 0)
            {
                foreach (eEpuipPos pos in Enum.GetValues(typeof(eEpuipPos)))
                {
                    Parts_Info info = new Parts_Info();
                    info.Epuip = pos;
                    info.Parts_Renderer = transform.Find(pos.ToString()).gameObject;
                    m_Parts_List.Add(info);
                }
            }
            return m_Parts_List;
        }
    }

    private List<Parts_Info> m_Parts_List = new List<Parts_Info>();
}
