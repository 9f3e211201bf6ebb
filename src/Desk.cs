/*
 * Holds one desk's sprites and its Left or Right facing, and turns fixed offsets from the desk
 * sprite into world positions for sitting and standing, with the X offset mirrored for Right. On
 * Awake it gathers the MotionPath components under the desk and pairs each with a MoveTarget
 * chosen by its GameObject name, building List_MoveInfo. SetDesk also copies the sprite onto an
 * optional linked desk renderer, so both desks keep the same look.
 */
using UnityEngine;
using System.Collections.Generic;

public class Desk : MonoBehaviour
{
    public enum Direct
    {
        Left,
        Right,
    }

    public enum MoveTarget
    {
        Door,
        Printer,
        TV,
        Bed,
        Wardrobe,
        WhiteBoard,
        Water,
        Pot,
        Sofa,
        IceBox,
        LongSofa,
        WallTV
    }

    [System.Serializable]
    public class MoveInfo
    {
        public MoveTarget m_Target;
        public MotionPath m_MotionPath;

        public MoveInfo(MoveTarget target, MotionPath path)
        {
            m_Target = target;
            m_MotionPath = path;
        }

    }

    /// <summary>
    /// Chooses the sign of the X offset in GetDeskSitPos and GetDeskStandPos: Left adds the offset
    /// and Right subtracts it, so one set of offsets serves mirrored desks.
    /// </summary>
    public Direct m_Direct;
    public SpriteRenderer m_Desk;
    public SpriteRenderer m_Chair;
    //공유 책상 체크하는 레퍼런스 카운터가 같은 게시물 참조하는 게 여러개 있을 경우 체크할 것
    public SpriteRenderer m_Ref_Desk;
    //책상에서 좌/우로 앉는 레퍼런스
    public float Sit_Rev_X, Sit_Rev_Y;

    //책상에서 일어나고 경로시에 레퍼런스
    public float Stand_Rev_X, Stand_Rev_Y;

    //이 직원이 형평행히며 갈수 있는 곳은 최대 5곳이다. 레퍼런스 없는 카운터도 있을수 있음.
    public List<MoveInfo> List_MoveInfo = new List<MoveInfo>();

    public void Awake()
    {
        // By Unity's default this returns only active MotionPath components, on this GameObject
        // and its children, so a path on an inactive child gets no entry in List_MoveInfo.
        var a = GetComponentsInChildren<MotionPath>();

        foreach (var b in a)
        {
            MoveInfo _info = null;
            // Names must match exactly, case included; note the child named "Print" maps to
            // MoveTarget.Printer.
            if (b.gameObject.name == "Door")
            {
                _info = new MoveInfo(MoveTarget.Door, b);
            }
            else if (b.gameObject.name == "TV")
            {
                _info = new MoveInfo(MoveTarget.TV, b);
            }
            else if (b.gameObject.name == "WhiteBoard")
            {
                _info = new MoveInfo(MoveTarget.WhiteBoard, b);
            }
            else if (b.gameObject.name == "Water")
            {
                _info = new MoveInfo(MoveTarget.Water, b);
            }
            else if (b.gameObject.name == "Print")
            {
                _info = new MoveInfo(MoveTarget.Printer, b);
            }
            else if (b.gameObject.name == "IceBox")
            {
                _info = new MoveInfo(MoveTarget.IceBox, b);
            }
            else if (b.gameObject.name == "Pot")
            {
                _info = new MoveInfo(MoveTarget.Pot, b);
            }
            else if (b.gameObject.name == "Sofa")
            {
                _info = new MoveInfo(MoveTarget.Sofa, b);
            }
            else if (b.gameObject.name == "Bed")
            {
                _info = new MoveInfo(MoveTarget.Bed, b);
            }
            else if (b.gameObject.name == "Wardrobe")
            {
                _info = new MoveInfo(MoveTarget.Wardrobe, b);
            }

            List_MoveInfo.Add(_info);
        }
    }

    public void SetDesk(Sprite spr)
    {
        m_Desk.sprite = spr;
        if (m_Ref_Desk != null)
        {//앞줄 책상이 레퍼런스 책상이 있다면 같이 변경한다
            m_Ref_Desk.sprite = spr;
        }
    }

    public void SetChair(Sprite spr)
    {
        m_Chair.sprite = spr;
    }
    /// <summary>
    /// (방향에 따른)직원 책상에 앉는 
    /// </summary>
    /// <returns></returns>
    public Vector3 GetDeskSitPos()
    {
        // This stays zero only if m_Direct holds a value outside the two named cases, for example
        // one cast from an int.
        Vector3 pos = Vector3.zero;

        switch (m_Direct)
        {
            // For example, with the desk at (1,0,0), Sit_Rev_X 0.5 and Sit_Rev_Y 0.2, Left gives
            // (1.5,0.2,0) and Right gives (0.5,0.2,0). Z always comes from the desk sprite,
            // because the offset's Z is 0.
            case Direct.Left: pos = m_Desk.transform.position + new Vector3(Sit_Rev_X, Sit_Rev_Y, 0); break;
            case Direct.Right: pos = m_Desk.transform.position + new Vector3(-Sit_Rev_X, Sit_Rev_Y, 0); break;
        }

        return pos;
    }
    /// <summary>
    /// (방향에 따른)직원 책상 앞에서 서있는 포지션
    /// </summary>
    /// <returns></returns>
    public Vector3 GetDeskStandPos()
    {
        Vector3 pos = Vector3.zero;

        switch (m_Direct)
        {
            // Uses the same mirroring as the sit position, with the Stand offsets in place of the
            // Sit offsets.
            case Direct.Left: pos = m_Desk.transform.position + new Vector3(Stand_Rev_X, Stand_Rev_Y, 0); break;
            case Direct.Right: pos = m_Desk.transform.position + new Vector3(-Stand_Rev_X, Stand_Rev_Y, 0); break;
        }

        return pos;
    }

	void Start () {
	}

    void Update()
    {

    }
}
