/*
 * One popup serves three layouts: goods gained, quest complete and a plain title with a
 * description. Each Show_ method activates its own group and deactivates the other two before
 * base.Show, so the layout from an earlier call never shows through. The goods and quest variants
 * also play a sound and restart an alpha tween after showing, and Show_Normal does neither.
 */
using UnityEngine;

public class NoticePopup : Popup 
{
    public GameObject go_GetGold;
    public UILabel lb_GetGoldTitle;
    public UILabel lb_GetGold;
    public UISprite sp_GoodsIcon;
    public TweenAlpha tw_alpha_GetGold;

    public GameObject go_Quest;
    public UILabel lb_Quest;
    public TweenAlpha tw_alpha_Quest;

    public GameObject go_Normal;
    public UILabel lb_Title;
    public UILabel lb_Info;

    public UILabel lb_Get;
    public UILabel lb_QuestDone;
    
    public void Show_GoldGet(GoodsType _Type, int _title, long _getGold)
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp2);

        lb_Get.text = Singleton<TableDataManager>.Instance.GetLocalizeText(163);

        go_Quest.SetActive(false);
        go_GetGold.SetActive(true);
        go_Normal.SetActive(false);

        lb_GetGoldTitle.text = Singleton<TableDataManager>.Instance.GetLocalizeText(_title);
        // "N0" adds group separators and drops decimals. For example, 1234567 shows as "1,234,567"
        // under an English culture.
        lb_GetGold.text = _getGold.ToString("N0");

        // The goods type is passed as its int value, together with the icon sprite, so
        // SetLabelColor can style both.
        Singleton<UtilityTools>.Instance.SetLabelColor(lb_GetGold, (int)_Type, sp_GoodsIcon);

        base.Show();

        // ResetToBeginning before PlayForward restarts the fade from its start, even if an earlier
        // fade was still running or had finished.
        tw_alpha_GetGold.ResetToBeginning();
        tw_alpha_GetGold.PlayForward();
    }

    public void Show_QuestDone(string questName)
    {
        Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp);


        go_Quest.SetActive(true);
        go_GetGold.SetActive(false);
        go_Normal.SetActive(false);

        lb_Quest.text = questName;
        lb_QuestDone.text = Singleton<TableDataManager>.Instance.GetLocalizeText(188);

        base.Show();

        tw_alpha_Quest.ResetToBeginning();
        tw_alpha_Quest.PlayForward();
    }

    public void Show_Normal(int _title, int _Desc)
    {
        go_Quest.SetActive(false);
        go_GetGold.SetActive(false);
        go_Normal.SetActive(true);

        lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(_title);
        lb_Info.text = Singleton<TableDataManager>.Instance.GetLocalizeText(_Desc);


        base.Show();
    }
}
