/*
 * Drives one card in the staff list. Init spawns a UI character model under CharacterPos on the
 * UI_3D layer, and Refresh binds an SSIF to set the name and model. BlockObjectActive switches the
 * card between a locked look (silhouette, "???", and either a lock text or a question mark) and an
 * unlocked look that shows equip status. Clicking a locked, buyable card opens a purchase
 * confirmation whose callback is BuySawon; clicking an unlocked card closes the list and opens the
 * info popup. After a purchase the reply may equip the member, then refreshes the list and the GNB
 * and shows a confirmation.
 */
using UnityEngine;

public class SawonContent2 : MonoBehaviour
{
    SawonUI parentScp;

    public UISprite sp_BG;
    public UILabel lb_name;

    public GameObject btn_This;
    public GameObject UI_Character;
    public GameObject CharacterPos;

    public SSIF data;

    GameObject sawonObj;
    UI_Character PupetData;

    /// <summary>
    /// isBlock and isBuy are set only by BlockObjectActive; until it runs both are false, so a
    /// click acts as on an unlocked card.
    /// </summary>
    bool isBlock;
    public GameObject BlockObject;
    public GameObject EquipObject;
    bool isBuy;
    public GameObject go_Question;
    public UILabel lb_Lock;

    public GameObject go_Noti;

    public UILabel lb_Work;

    public void Init(SawonUI _par)
    {
        gameObject.SetActive(true);

        UIEventListener.Get(btn_This).onClick = new UIEventListener.VoidDelegate(Onclick);

        // 캐릭터
        parentScp = _par;
        sawonObj = Singleton<UtilityTools>.Instance.Instantiate_Parent(UI_Character, CharacterPos);
        // PupetData comes only from here, so Init must run before Refresh or BlockObjectActive.
        PupetData = sawonObj.GetComponent<UI_Character>();
        Singleton<UtilityTools>.Instance.ChangeLayersRecursively(CharacterPos.transform, "UI_3D");

        go_Noti.SetActive(false);
        lb_Work.text = Singleton<TableDataManager>.Instance.GetLocalizeText(457);
    }

    public void Refresh(SSIF _data)
    {
        data = _data;

        lb_name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.SawonTable.nameLI);
        PupetData.Init(data);
    }

    void Onclick(GameObject go)
    {
        // Locked cards return here, before the btn_This check, whether or not they are buyable.
        if(isBlock)
        {
            if(isBuy)
            {
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
                // The card is priced in cash when buyCash is positive, otherwise in gold with
                // buyGold.
                if(data.SawonTable.buyCash > 0)
                {
                    Singleton<PopupManager>.Instance.pop_UseGoods.Show(GoodsType.Cash, 332, 333, data.SawonTable.buyCash, BuySawon);
                }
                else
                {
                    Singleton<PopupManager>.Instance.pop_UseGoods.Show(GoodsType.Gold, 332, 333, data.SawonTable.buyGold, BuySawon);
                }

            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
            }
            return;
        }

        if (btn_This == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            parentScp.Hide();

            Singleton<OfficeUI>.Instance.Popup_SawonInfo.Show(data, true);
        }
    }

    public void BlockObjectActive(bool isOn)
    {
        isBlock = isOn;

        if (isBlock)
        {
            // The card is locked without a purchase option while the company's ProductLevel is
            // below NeedLevel; the lock text names the product item whose productLevel equals
            // NeedLevel.
            if(data.SawonTable.NeedLevel > Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel)
            {
                isBuy = false;
                var findItemName = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_ProductItem.Find(r => r.productLevel == data.SawonTable.NeedLevel).nameLI);

                // Rejoins the words with spaces but puts a line break before the last word, so
                // "Red Ceramic Mug" becomes "Red Ceramic\nMug", and a single word stays as it is.
                string[] SplitString = findItemName.Split(' ');
                findItemName = string.Empty;
                for (int i = 0; i < SplitString.Length; i++)
                {
                    findItemName += SplitString[i];
                    if (i == SplitString.Length - 2) findItemName += "\n";
                    else if (i != SplitString.Length - 1) findItemName += " ";
                }

                lb_Lock.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(379), findItemName);
            }
            else
            {
                isBuy = true;
            }
            SetBuyObject();

            PupetData.SetBlackCharacter(true);
            lb_name.text = "???";
            PupetData.SetWorkAnim(false);
            EquipObject.SetActive(false);
        }
        else
        {
            PupetData.SetBlackCharacter(false);
            lb_name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.SawonTable.nameLI);
            if (data.m_isEquip)
            {
                PupetData.SetWorkAnim(true);
                EquipObject.SetActive(true);
            }
            else
            {
                PupetData.SetWorkAnim(false);
                EquipObject.SetActive(false);
            }
        }
        BlockObject.SetActive(isOn);
    }

    public void BuySawon()
    {
        // Both buyGold and buyCash are checked and deducted together, even though the confirmation
        // showed only one currency.
        if (!Singleton<CompanyManager>.Instance.CheckGoods(data.SawonTable.buyGold, data.SawonTable.buyCash, 0, 0))
        {
            return;
        }

        Singleton<CompanyManager>.Instance.AddGoods(-data.SawonTable.buyGold, -data.SawonTable.buyCash, 0, 0);

        bool equip = false;
        // equip is true only if the roster is below MaxSawon before the buy is sent.
        if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MaxSawon > Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count)
        {
            equip = true;
        }
        Singleton<NetworkManager>.Instance.Req_Sawon_Buy(data.id, equip, Del_BuySawon);
    }

    void Del_BuySawon()
    {
        // The same capacity check is made again when the reply arrives; if it passes, the SSIF
        // with this id in List_SawonInfo is equipped.
        if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MaxSawon > Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count)
        {
            SSIF sawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SawonInfo.Find(r => r.id == data.id);
            MainManager.Instance.EquipSawon(sawon);
        }

        Del_Refresh();

        // 퀘스트
        Singleton<QuestManager>.Instance.CheckQuest_HaveSawon();
    }

    void Del_Refresh()
    {
        parentScp.Refresh();
        Singleton<MainUI>.Instance.Refresh_GNB();

        Singleton<PopupManager>.Instance.pop_Check.Show(334); // 연봉 계약 성공
    }

    void SetBuyObject()
    {
        // A buyable card shows the question mark, and a card that can't be bought yet shows the
        // lock text instead.
        go_Question.SetActive(isBuy);
        lb_Lock.gameObject.SetActive(isBuy == false);
    }
}
