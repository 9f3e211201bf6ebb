using UnityEngine;

/// <summary>
/// The thief's after-image: left for a moment where the thief jumped from, turned toward where it
/// landed.
/// </summary>
public class ThiefJumpImage : MonoBehaviour
{
    public GameObject go_Image;

    private Vector3 m_Pos;
    private float m_DeltaTime;

    void Awake()
    {
        go_Image.SetActive(false);
    }

    public void AfterImage_Show(Vector3 _from, Vector3 _to)
    {
        m_Pos = _from;
        m_DeltaTime = 0f;

        go_Image.SetActive(true);
        go_Image.transform.position = m_Pos;
        go_Image.transform.eulerAngles = new Vector3(0f, _to.x < _from.x ? 0f : 180f, 0f);
    }

    void Update()
    {
        if (!go_Image.activeSelf)
            return;

        // The image is the thief's child, so it is held where the jump started.
        go_Image.transform.position = m_Pos;

        m_DeltaTime += Time.deltaTime;
        if (m_DeltaTime >= 0.3f)
            go_Image.SetActive(false);
    }
}
