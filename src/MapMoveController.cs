using System;
using UnityEngine;

/// <summary>
/// Pans the main camera by dragging the Office_BG child, glides after release, and clamps to limits
/// taken from the background sprite. Sizes assume 100 pixels per world unit.
/// </summary>
public class MapMoveController : MonoBehaviour
{
	[Range(0,1)]
	public float m_Acceleration = 0.5f; //브레이크의 강도 관리

    public float m_StopMoveUnit = 0.01f; //최종 정지 단위
    public Camera m_MainCamera;
    public float m_Img_Margin_X;
    public float m_Img_Margin_Y;
    //화면 해상도 기준 //버츄얼 스크린 가로/세로비
    private float m_Content_Width=720;
    private float m_Content_Height=1280;
    private int m_MapWidth;
    private int m_MapHeight;
    //이미지 가로/세로비
    private float m_LimitMove_X;
    private float m_LimitMove_Y_Top;
    private float m_LimitMove_Y_Bottom;
    private Vector2 m_LastMove;
    private bool m_bAutoBraking;
    //배경 이미지 사이즈 측정위한 참조
    private SpriteRenderer m_Spr;
    private Sprite m_Sp;
    //조작 컬라이더는 배경 사이즈와 동일하게
    private Collider2D m_Col2D;

    void Awake()
    {
        // Office_BG must be a direct child with both a SpriteRenderer and a Collider2D, or Awake
        // throws.
        m_Spr = transform.FindChild("Office_BG").GetComponent< SpriteRenderer >();
        m_Sp = m_Spr.sprite;
        m_Col2D = transform.FindChild("Office_BG").GetComponent<Collider2D>();
        UIEventListener.Get(m_Col2D.gameObject).onClick = onClick;
        UIEventListener.Get(m_Col2D.gameObject).onDrag = onDrag;
        UIEventListener.Get(m_Col2D.gameObject).onDragEnd = onDragEnd;
    }
    // Use this for initialization
    void Start ()
    {
    }
    void OnEnable()
    {
        // Runs on every enable, so the camera snaps back to the origin and the limits are rebuilt
        // each time.
        SetMapSetting();
    }

    void SetMapSetting()
    {
        //초기위치 잡고 ~
        m_MainCamera.transform.position = Vector3.zero;
        //가상해상도는 고정  720 x 1280
        //맵이미지 사이즈 받아서 월드 계산
        m_MapWidth = (int)m_Sp.rect.size.x;
        // Example: orthographicSize 6.4, aspect 0.5625 and a 1000 px wide map with margin 50 give
        // a 1280 x 720 px screen and an X limit of ((1000 - 720) / 2 - 50) * 0.01 = 0.9 units.
        m_MapHeight = (int)m_Sp.rect.size.y;
        //카메라 세로길이는 맵이미지 세로의 반
        float _screen_HeightMeter = m_MainCamera.orthographicSize * 2 * 100;
        //카메라 가로비율은 1.777     _screen_WidthMeter / _screen_HeightMeter
        float _screen_Width = _screen_HeightMeter * m_MainCamera.aspect;
        //가로이동 범위 + 버튼 좌우마진 범위만큼 ex) 전체 310 - 가상해상도 180 = 130 / 2 = 65+50 = 115
        m_LimitMove_X = ((( m_MapWidth - _screen_Width )/ 2)- m_Img_Margin_X)*0.01f;
        if (m_LimitMove_X < 0)
        {
            m_LimitMove_X = 0;
        }
        //세로는 갯수에 따른 약간의 이동
        
        float _img_top = (m_MapHeight / 2) + (m_Spr.transform.position.y* 100);
        // The background's Y offset widens the room on one side and narrows it on the other.
        // m_MapHeight / 2 is integer division.
        float _img_bottom = (m_MapHeight / 2) - (m_Spr.transform.position.y * 100);

        // The top limit gives up a third of the screen height and the bottom a fifth, so the Y
        // range is uneven: 426.67 and 256 px on a 1280 px screen.
        float _screen_pivot_top = _screen_HeightMeter / 3;
        float _screen_pivot_bottom = _screen_HeightMeter / 5;

        //탑 최대치와 
        m_LimitMove_Y_Top = ((_img_top - _screen_pivot_top) - m_Img_Margin_Y) * 0.01f;
        m_LimitMove_Y_Bottom = ((_img_bottom - _screen_pivot_bottom) - m_Img_Margin_Y) * 0.01f;

        // A negative limit would flip the clamp range, so Y is pinned at 0 instead, as X is above.
        if (m_LimitMove_Y_Top < 0)
        {
            m_LimitMove_Y_Top = 0;
        }

        if (m_LimitMove_Y_Bottom < 0)
        {
            m_LimitMove_Y_Bottom = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_bAutoBraking)
        {
            // Speed loses m_Acceleration of itself each frame, not each second. At 0.5 a 20 px
            // release goes 10, 5, 2.5. At 1 it stops at once.
            m_LastMove.x -= m_LastMove.x * m_Acceleration;
            m_LastMove.y -= m_LastMove.y * m_Acceleration;

            //움직임값이 미세하면 강제로 모니터링 종료
            if (Mathf.Abs(m_LastMove.x) < m_StopMoveUnit && Mathf.Abs(m_LastMove.y) < m_StopMoveUnit)
            {
                m_LastMove.x = 0;
                m_LastMove.y = 0;
            }

            //움직임 x,y값이 0이 되면 모니터링 종료
            if (m_LastMove.x == 0 && m_LastMove.y == 0)
            {
                m_bAutoBraking = false;
            }

            // The int cast drops moves under one pixel, so the camera halts before the speed
            // reaches the threshold. The move is negated so the map follows the finger.
            CameraMove((int)-m_LastMove.x, (int)-m_LastMove.y);
        }

    }

    public void onClick(GameObject obj)
    {
        // A tap ends any glide in progress.
        m_bAutoBraking = false;
    }
    //드래그
    public void onDrag(GameObject go, Vector2 delta)
    {       
        CameraMove((int)-delta.x, (int)-delta.y);
        // The last drag delta becomes the starting glide speed.
        m_LastMove = delta;
    }
    //v드래그 영역 밖
    public void onDragOut(GameObject obj)
    {
        Debug.Log("oonDragOut");
    }
    ///드래그 끝
    public void onDragEnd(GameObject obj)
    {
        m_bAutoBraking = true;
    }

    /// <summary>
    /// Takes pixels and clamps to ±m_LimitMove_X, and to between -m_LimitMove_Y_Bottom and
    /// m_LimitMove_Y_Top. Local z is always set to 0.
    /// </summary>
    public void CameraMove(float MoveX, float MoveY)
    {
        //실제 미터 계산과 맞추기
        MoveX *= 0.01f;
        MoveY *= 0.01f;

        float _PosX = m_MainCamera.transform.localPosition.x+ MoveX;
        float _PosY = m_MainCamera.transform.localPosition.y + MoveY;

        //좌우 최대치 확인
        if (_PosX > m_LimitMove_X)
        {
            _PosX = m_LimitMove_X;
        }
        else if (_PosX < -m_LimitMove_X)
        {
            _PosX = -m_LimitMove_X;
        }
        //위아래 최대치 확인
        if (_PosY > m_LimitMove_Y_Top)
        {
            _PosY = m_LimitMove_Y_Top;
        }
        else if (_PosY < -m_LimitMove_Y_Bottom)
        {
            _PosY = -m_LimitMove_Y_Bottom;
        }

        m_MainCamera.transform.localPosition = new Vector3(_PosX, _PosY, 0);
    }
}
