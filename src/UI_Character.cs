using UnityEngine;

/// <summary>
/// A staff member's model on a screen (the staff list, the event popups): dressed as a staff member
/// or as the event's character, in its costume and face, playing a clip; black while the staff
/// member is locked.
/// </summary>
public class UI_Character : MonoBehaviour
{
    public Animation m_Man_Animation;
    // 사업 박람회 소품
    public GameObject go_BF;

    private PrefebKind m_PrefebKind = PrefebKind.Man_01;

    public void Init(SSIF _data)
    {
        m_PrefebKind = _data.SawonTable.P_Kind;

        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, _data.CostumeTableData.fileName);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, _data.SawonTable.Parts_Head);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, _data.SawonTable.Parts_Face[FaceKind.Default]);
    }

    public void SetBlackCharacter(bool _isBlack)
    {
        Singleton<Customize>.Instance.SetColor(gameObject, new Color(0f, 0f, 0f, 1f), _isBlack);
    }

    /// <summary>
    /// A staff member at work types at the desk; one on the bench stands.
    /// </summary>
    public void SetWorkAnim(bool _isWork)
    {
        if (_isWork)
        {
            ChangeAnimation("002_Baked");
        }
        else
        {
            ChangeAnimation("500_Baked");
        }
    }

    public void SetEventCharacter(SawonID _id, FaceKind _face, string _animName)
    {
        SawonData data = Singleton<TableDataManager>.Instance.m_SawonData.Find(r => r.id == _id);
        m_PrefebKind = data.P_Kind;

        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, data.Parts_Body);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Head, data.Parts_Head);
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, data.Parts_Face[_face]);
        ChangeAnimation(_animName);
    }

    public void ChangeCostume(int _costume)
    {
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Body, _costume);
    }

    public void ChangeFace(int _face)
    {
        Singleton<Customize>.Instance.ChangeParts(gameObject, Customize.eParts.Face, _face);
    }

    /// <summary>
    /// _animName is the clip's name without the model's prefix, e.g. "600_Baked".
    /// </summary>
    public void ChangeAnimation(string _animName)
    {
        switch (m_PrefebKind)
        {
            case PrefebKind.Man_01:
                m_Man_Animation.Play("M1_" + _animName);
                break;
            case PrefebKind.Woman_01:
                m_Man_Animation.Play("F1_" + _animName);
                break;
        }
    }

    public void EquipBF()
    {
        go_BF.SetActive(true);
    }

    public void ManUnEquip()
    {
        go_BF.SetActive(false);
    }
}
