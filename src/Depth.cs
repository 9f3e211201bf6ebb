/*
 * Reorders the draw order of every child renderer (inactive ones included) by the object's world Y
 * plus m_AddY, so that lower objects draw in front of higher ones. Start records each renderer's
 * own sortingOrder once, and LateUpdate subtracts a Y-based offset from it only when that Y has
 * changed since the last update.
 */
using UnityEngine;

public class Depth : MonoBehaviour {

    public Transform m_Transform;
    private float m_PreY_Pos;
    private Renderer[] m_RendererArray;
    private int[] m_DefaultDepth;
    public bool m_ShowPivot = false;

    public float m_AddY;
    private float m_YPos()
    {
        return m_Transform.position.y + m_AddY;
    }

    protected virtual void Awake()
    {
        m_Transform = transform;
    }

    protected virtual void Start () 
    {
        // Sentinel that makes the first LateUpdate see a change and assign orders.
        m_PreY_Pos = 9999999f;
        m_RendererArray = gameObject.GetComponentsInChildren<Renderer>(true);
        m_DefaultDepth = new int[m_RendererArray.Length];
        for (int i = 0; i < m_DefaultDepth.Length; i++)
        {
            m_DefaultDepth[i] = m_RendererArray[i].sortingOrder;
        }
    }

    protected virtual void LateUpdate () 
    {
        if (ChectMove())
        {
            for (int i = 0; i < m_RendererArray.Length; i++)
            {
                // Y is scaled to 0.01 steps and then spaced by 10, leaving room for the default
                // orders; for example Y 1.234 gives 123, so d is 1230 and the order becomes
                // default minus 1230.
                int d = ((int)(m_YPos() * 100f)) * 10;
                m_RendererArray[i].sortingOrder = m_DefaultDepth[i] - d;
            }
            m_PreY_Pos = m_YPos();
        }
    }

    private bool ChectMove()
    {
        if (m_PreY_Pos == m_YPos()) return false;
        return true;
    }

}
