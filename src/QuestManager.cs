/*
 * Tracks the company's single current quest. SetQuest restores the saved task, NextQuest and
 * SetRandomQuest choose the next one, and QuestClear counts progress up to the quest's endCount.
 * Gameplay code calls the CheckQuest_ methods after player actions; each one compares
 * Quest_OriginID with its own cases and calls QuestClear when its condition holds. Every change of
 * task or progress is sent through SetNetWorkQuest. SetNoti turns on a chain of UI marker objects
 * that point toward the current quest, and it records them in li_Noti so CloseNoti can hide them.
 * SetQuest assigns the shared QD and INFO, so it must run before the other methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuestManager : Singleton<QuestManager>
{
    /// <summary>
    /// Row of the current quest, or null when there is no task. QuestClear and SetNoti read
    /// endCount, and NextQuest reads RepeatType from it.
    /// </summary>
    private QuestData data;
    /// <summary>
    /// originID of the current quest, or -1 when there is no task. Every switch in this class keys
    /// on it, and -1 matches none of their cases.
    /// </summary>
    private int Quest_OriginID;

    /// <summary>
    /// Quest table, indexed by TaskOriginID. A quest's id must equal its position in this list,
    /// because SetRandomQuest stores a row's id and then reads QD at that value.
    /// </summary>
    List<QuestData> QD;
    /// <summary>
    /// Company record that holds the saved task index (TaskOriginID) and its progress counter
    /// (TaskParam).
    /// </summary>
    CompanyManager.CompanyInfo INFO;

    /// <summary>
    /// Marker objects that are currently switched on. SetNoti fills and activates them, and
    /// CloseNoti deactivates them and empties the list.
    /// </summary>
    public List<GameObject> li_Noti = new List<GameObject>();


    /// <summary>
    /// Restores the quest state from the saved company info. It loads the table and company
    /// references that the rest of the class uses.
    /// </summary>
    public void SetQuest()
    {
        QD = Singleton<TableDataManager>.Instance.m_QuestData;
        INFO = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;

        // A TaskOriginID of -1 means no task. Progress is reset and saved, the empty-quest UI is
        // initialised, and any leftover markers are hidden.
        if (INFO.TaskOriginID == -1)
        {
            INFO.TaskOriginID = -1;
            INFO.TaskParam = 0;

            data = null;
            Quest_OriginID = -1;



            SetNetWorkQuest();

            Singleton<MainUI>.Instance.GPB_Normal.SetQuestUI_None_Init();
            CloseNoti();
        }
        else
        {
            // Resumes the saved task at index TaskOriginID and keeps the saved TaskParam, so
            // progress made before is not lost.
            data = QD[INFO.TaskOriginID];
            Quest_OriginID = data.originID;

            Singleton<MainUI>.Instance.GPB_Normal.SetQuestUI();
            SetNoti();
        }
    }

    /// <summary>
    /// Moves to the following task after the current one. With no task at all it draws a random
    /// one.
    /// </summary>
    public void NextQuest()
    {
        if(INFO.TaskOriginID == -1)
        {
            SetRandomQuest();
            return;
        }

        // RepeatType 0 marks an ordered chain of quests. The chain continues at the next index
        // only while that row is also type 0; at the first row of another type, a random quest is
        // drawn instead.
        if (data.RepeatType == 0)
        {
            if (QD[INFO.TaskOriginID + 1].RepeatType != 0)
            {
                SetRandomQuest();
                return;
            }
            else
            {
                INFO.TaskOriginID++;
                INFO.TaskParam = 0;
                data = QD[INFO.TaskOriginID];
                Quest_OriginID = data.originID;

                // The new index and the zeroed progress are saved before the UI is updated.
                SetNetWorkQuest();


                Singleton<MainUI>.Instance.GPB_Normal.SetQuestUI();
                SetNoti();


                // Each state-based check runs right away, so a goal that is already met clears at
                // once. For example, if the required employee is already hired,
                // CheckQuest_HaveSawon clears quest 1010 without waiting for another action.
                CheckQuest_HaveSawon();
                CheckQuest_ObjectUp_TV();
                CheckQuest_RankUp_Wangingeo();
                CheckQuest_Auto_Develop();
                CheckQuest_Auto_Sales();
                CheckQuest_OfficeUp();
                CheckQuest_SalePlaceBuy();
                CheckQuest_HobbyCount_Wangingeo();
                CheckQuest_Title();
            }
        }
        else
        {
            // Finishing a quest whose RepeatType is not 0 leaves the company with no task.
            SetQuestNone();
        }
    }

    /// <summary>
    /// Clears the task by setting index -1, progress 0 and no data. It saves that state, shows the
    /// empty quest UI and hides all markers.
    /// </summary>
    public void SetQuestNone()
    {
        INFO.TaskOriginID = -1;
        INFO.TaskParam = 0;
        data = null;
        Quest_OriginID = -1;

        SetNetWorkQuest();
        Singleton<MainUI>.Instance.GPB_Normal.SetQuestUI_None();
        CloseNoti();
    }


    /// <summary>
    /// Draws a random repeatable quest that differs from the current task. It tries again until the
    /// id changes, for at most 5001 draws.
    /// </summary>
    private void SetRandomQuest()
    {
        int cur = INFO.TaskOriginID;
        int while_limit = 0;
        while (true)
        {
            while_limit++;
            // Random.Range with int bounds leaves out the upper bound, so random is 0..99. Values
            // 0..19 (20%) pick RepeatType 1, 20..59 (40%) pick RepeatType 2, and 60..99 (40%) pick
            // RepeatType 3.
            int random = UnityEngine.Random.Range(0, 100);

            if(random < 20)
            {
                // 일일 퀘스트 설정
                var find = QD.Find(r => r.RepeatType == 1 );
                INFO.TaskOriginID = find.id;
            }
            else if(random < 60)
            {
                //반복 퀘스트 설정
                List<QuestData> tablet = new List<QuestData>();

                int repeatCount = 0;

                for (int t = 0; t < QD.Count; t++)
                {
                    if (QD[t].RepeatType != 2)
                        continue;

                    // The last three digits of originID act as a level. The window keeps levels in
                    // (RepeatCount-10, RepeatCount]. For example, RepeatCount 25 accepts levels 16
                    // through 25, so originID 2017 (level 17) qualifies.
                    repeatCount = QD[t].originID % 1000;

                    if(repeatCount <= INFO.RepeatCount && repeatCount > INFO.RepeatCount -10)
                    {
                        tablet.Add(QD[t]);
                    }
                }

                // One matching row is chosen uniformly from the collected candidates.
                int ran = UnityEngine.Random.Range(0, tablet.Count);
                INFO.TaskOriginID = tablet[ran].id;
            }
            else
            {
                //연간 퀘스트 설정

                List<QuestData> tablet = new List<QuestData>();

                int repeatCount = 0;

                for (int t = 0; t < QD.Count; t++)
                {
                    if (QD[t].RepeatType != 3)
                        continue;

                    // Uses the same level window as the RepeatType 2 branch, but with RepeatType 3
                    // rows.
                    repeatCount = QD[t].originID % 1000;

                    if (repeatCount <= INFO.RepeatCount && repeatCount > INFO.RepeatCount - 10)
                    {
                        tablet.Add(QD[t]);
                    }
                }

                int ran = UnityEngine.Random.Range(0, tablet.Count);
                INFO.TaskOriginID = tablet[ran].id;
            }

            // The loop stops once the draw differs from the task held on entry. The counter caps
            // it at 5001 passes, after which the last draw is kept even if it repeats the old
            // task.
            if (cur != INFO.TaskOriginID || while_limit > 5000)
                break;
        }

        // Progress starts from 0 for the new task. QD is then read by the id just stored.
        INFO.TaskParam = 0;
        data = QD[INFO.TaskOriginID];
        Quest_OriginID = data.originID;

        SetNetWorkQuest();
        Singleton<MainUI>.Instance.GPB_Normal.SetQuestUI();
        SetNoti();
    }



    /// <summary>
    /// Rebuilds the UI marker trail for the current quest. Old markers are hidden and cleared
    /// first, so markers from a previous quest never stay lit.
    /// </summary>
    private void SetNoti()
    {
        CloseNoti();

        // A quest whose progress has reached endCount gets no markers.
        if (INFO.TaskParam >= data.endCount)
            return;

        switch (Quest_OriginID)
        {

            case 1000:  //교육 - 왕인거 - 고객 응대 능력 훈련 A
                SetNoti_Education(0);
                break;

            case 1001:  // 판매 - 슈퍼스타K - 로드샵 트렌드 A
                SetNoti_ProductMake(0, 0);
                break;

            case 1002:  //판매 - 왕인거 - 최저가 판매는 나한테 맡겨 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sales);
                li_Noti.Add(Singleton<OfficeUI>.Instance.rankingUI.go_Noti);
                break;

            case 1003:  // 회사정비 - 왕인거 - 일잘하는 사람처럼 보이는법 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_Wardrobe);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_Wardrobe.li_Contents[3].go_Noti);
                break;
            case 1004:   // 판매 - 슈퍼스타K - 사탕 화장품은 언니들 실수로 만들어진 아름다운 실패작이 분명해 B
                SetNoti_ProductMake(0, 1);
                break;

            case 1005:   // 회사정비 - 왕인거 - 직원 취미조사 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_Hobbit);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_HobbySelected.go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_HobbySelected.hobbyPopup.go_Noti);
                break;
            case 1006:   // 판매 - 슈퍼스타K - 연예인 브랜드 B
                SetNoti_ProductMake(0, 2);
                break;

            case 1007:  // 회사정비 - 왕인거 - 왕인거 경영 보고서 A
                SetNoti_AutoDevelop(0);
                break;

            case 1008:   // 회사정비 - 왕인거 - 파견 판매원 A
                SetNoti_AutoSales(0);
                break;

            case 1009:  //판매 - 슈퍼스타K - BB크림을 아시나요 B
                SetNoti_ProductMake(0, 2);
                break;

            case 1010:   // 회사정비 - 금벙허 - 현장업무 담당 A
                SetNoti_NewSawon(1);
                break;

            case 1011:  // 교육 - 금벙허 - 고객 응대 능력 훈련 A
                SetNoti_Education(1);
                break;

            case 1012:   // 판매 - 슈퍼스타K - 쉐이딩 중독 B
                SetNoti_ProductMake(0, 3);
                break;

            case 1013:   // 회사정비 - 도챙남 - 마케팅 A
                SetNoti_NewSawon(2);
                break;

            case 1014:  // 교육 - 도챙남 - 고급 한우 찰고기 마케팅 A
                SetNoti_Education(2);
                break;

            case 1015:  // 판매 - 왕인거 - 슈퍼스타 K 무제한 영상통화 판매 S
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Product);
                break;

            case 1016:  // 회사정비 - 슈퍼스타K - 진급순서는 나에게 맡겨주세요 B
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_RankUp);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_Education.go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_RankUp.go_Noti);
                break;

            case 1017:   // 판매 - 슈퍼스타K - MATbig은 내가 다 사줄게 B
                SetNoti_ProductMake(0, 5);
                break;

            case 1018:   // 판매 - 슈퍼스타K - 후라시보 B
                SetNoti_ProductMake(1, 6);
                break;

            case 1019:   // 회사정비 - 왕인거 - 전자제품 효율개선 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Dispose);
                // t ends at the last index in List_Object whose type is TV. It stays 0 when there
                // is none. That index chooses which disposition entry gets the marker.
                int t = 0;
                for (int i = 0; i < Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Object.Count; i++)
                {
                    if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Object[i].table.Type == ObjectType.TV)
                    {
                        t = i;
                    }
                }
                li_Noti.Add(Singleton<OfficeUI>.Instance.dispositionUI.li_Contents[t].go_Noti);
                break;
            case 1020:   // 회사정비 - 왕인거 - 마케팅에 의해 인용된 B
                SetNoti_NewSawon(3);
                break;

            case 1021:   // 미니게임 - 에이프릴 - 미니게임 에이프릴 한 판 하자 A
                li_Noti.Add(Singleton<MainUI>.Instance.go_Noti);
                li_Noti.Add(Singleton<MnAUI>.Instance.BattleUI.go_Noti);
                break;
            case 1022:  //파견 판매원 업그레이드 S
                break;

            case 1023:   // 회사정비 - 금벙허 - 금벙허경영 보고서 A
                SetNoti_AutoDevelop(1);
                break;
            case 1024:   // 회사정비 - 금벙허 - 인터넷 판매전략 A
                SetNoti_AutoSales(1);
                break;

            case 1025:   // 회사정비 - 도챙남 - 도챙남 경영 보고서 A
                SetNoti_AutoDevelop(2);
                break;
            case 1026:   // 회사정비 - 도챙남 - 도챙남 판매전략 A
                SetNoti_AutoSales(2);
                break;

            case 1027:   // 판매 - 금벙허 - 가격도 착해 C
                SetNoti_ProductMake(1, 8);
                break;
            case 1028:   // 판매 - 금벙허 - 램프핸드 B
                SetNoti_ProductMake(1, 9);
                break;
            case 1029:   // 판매 - 금벙허 - 젠틀박의 선택 B
                SetNoti_ProductMake(1, 10);
                break;
            case 1030:   // 판매 - 금벙허 - 금벙허 블루 B
                SetNoti_ProductMake(1, 11);
                break;
            case 1031:  // 판매 - 금벙허 - 이마트 카트 판매 S
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Product);
                break;

            case 1032:   // 판매 - 도챙남 - 조약돌 한우스테이크 B
                SetNoti_ProductMake(2, 14);
                break;
            case 1033:   // 판매 - 도챙남 - 도챙이솜틈 B
                SetNoti_ProductMake(2, 15);
                break;
            case 1034:  // 회사정비 - 도챙남 - 진급순서는 나에게 맡겨주세요2 B
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_RankUp);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_Education.go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_RankUp.go_Noti);
                break;
            case 1035:   // 판매 - 도챙남 - 절미에프터눈에 어울리는 쉬폰원피스 B
                SetNoti_ProductMake(3, 18);
                break;
            case 1036:  // 판매 - 도챙남 - 스켑치 런칭 S
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Product);
                break;

            case 1037:  // 회사정비 - 도챙남 - 도챙남 회사 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Dispose);
                li_Noti.Add(Singleton<OfficeUI>.Instance.dispositionUI.Noti_Office);
                break;
            case 1038:  // 회사정비 - 미친김작가 - 미친김작가 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Dispose);
                li_Noti.Add(Singleton<OfficeUI>.Instance.dispositionUI.Noti_SalePlace);
                break;
            case 1039:  // 판매 - 도챙남 - 이쉬크의 몰라쇼핑 S
                SetNoti_ProductMake(3, 20);
                break;

            case 1040:  // 회사정비 - 미운털문도깨 - 세컨드 브랜드 A
                SetNoti_NewSawon(4);
                break;
            case 1041:   // 회사정비 - 미운털문도깨 - 문도깨경영 보고서 A
                SetNoti_AutoDevelop(4);
                break;
            case 1042:   // 회사정비 - 미운털문도깨 - 문도깨 판매 전략 A
                SetNoti_AutoSales(4);
                break;
            case 1043:  // 회사정비 - 슈퍼스타K - 진급순서는 나에게 맡겨주세요3 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_RankUp);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_Education.go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_RankUp.go_Noti);
                break;
            case 1044:   // 판매 - 문도깨 - 문도깨크 B
                SetNoti_ProductMake(5, 30);
                break;
            case 1045:   // 판매 - 문도깨 - 좋은 추억으로 가는 문 B
                SetNoti_ProductMake(3, 22);
                break;
            case 1046:   // 판매 - 문도깨 - 문도깨의 도채기 B
                SetNoti_ProductMake(4, 26);
                break;
            case 1047:  // 회사정비 - 미운털문도깨 - 진급순서는 나에게 맡겨주세요4 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_RankUp);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_Education.go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_RankUp.go_Noti);
                break;
            case 1048:   // 회사정비 - 왕인거 - 나만의 정보 수집 방법 A
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
                li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[0].go_Noti);
                li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_Hobbit);
                break;
            case 1049:   // 판매 - 도챙남 - 도챙남 칭호 3세대 S
                li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Product);
                li_Noti.Add(Singleton<OfficeUI>.Instance.productMakeUI.Plan_Type.li_Contents[1].go_Noti);
                break;
            default:        //퀘스트 오리진아이디가 2000이상일경우 제품판매

                // 4000 must be tested before the >= 2000 branch, because it would otherwise be
                // read as a product quest.
                if (Quest_OriginID == 4000)
                {
                    li_Noti.Add(Singleton<MainUI>.Instance.go_Noti);
                    li_Noti.Add(Singleton<MnAUI>.Instance.BattleUI.go_Noti);
                }
                else if (Quest_OriginID >= 2000)
                {
                    // The last three digits give the product item index, and each group of six
                    // items forms one type. For example, originID 2015 gives id 15 and type 15/6 =
                    // 2, so the call is SetNoti_ProductMake(2, 15).
                    int id = Quest_OriginID % 1000;
                    int type = id / 6;

                    SetNoti_ProductMake(type, id);
                }

                break;
        }

        // Every marker collected in the switch is switched on together.
        for (int i = 0; i < li_Noti.Count; i++)
        {
            li_Noti[i].SetActive(true);
        }
    }

    /// <summary>
    /// Marks the employee menu and the employee entry at the given index.
    /// </summary>
    private void SetNoti_NewSawon(int index)
    {
        li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
        li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[index].go_Noti);
    }

    /// <summary>
    /// Marks the auto menu, its development plan tab and the development entry at the given index.
    /// </summary>
    private void SetNoti_AutoDevelop(int index)
    {
        li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Auto);
        li_Noti.Add(Singleton<OfficeUI>.Instance.autoUI.Noti_Plan);
        li_Noti.Add(Singleton<OfficeUI>.Instance.autoUI.li_Develop[index].go_Noti);
    }

    /// <summary>
    /// Same as SetNoti_AutoDevelop, but it marks the sales tab and the sales entry at the given
    /// index.
    /// </summary>
    private void SetNoti_AutoSales(int index)
    {
        li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Auto);
        li_Noti.Add(Singleton<OfficeUI>.Instance.autoUI.Noti_Sales);
        li_Noti.Add(Singleton<OfficeUI>.Instance.autoUI.li_Sales[index].go_Noti);
    }

    /// <summary>
    /// Marks the employee entry at the given index and then the path through the employee popup
    /// into its education panel.
    /// </summary>
    private void SetNoti_Education(int index)
    {
        li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Sawon);
        li_Noti.Add(Singleton<OfficeUI>.Instance.sawonUI.li_Contents[index].go_Noti);
        li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.go_Noti_RankUp);
        li_Noti.Add(Singleton<OfficeUI>.Instance.Popup_SawonInfo.pop_Education.go_Noti);
    }

    /// <summary>
    /// Marks the product menu, then the plan type tab at type, then the plan item at index.
    /// </summary>
    private void SetNoti_ProductMake(int type, int index)
    {
        li_Noti.Add(Singleton<OfficeUI>.Instance.Noti_Product);
        li_Noti.Add(Singleton<OfficeUI>.Instance.productMakeUI.Plan_Type.li_Contents[type].go_Noti);
        li_Noti.Add(Singleton<OfficeUI>.Instance.productMakeUI.Plan_Item.li_Contents[index].go_Noti);
    }

    /// <summary>
    /// Deactivates every tracked marker and empties the list, so the next SetNoti starts from
    /// nothing.
    /// </summary>
    private void CloseNoti()
    {
        for (int i = 0; i < li_Noti.Count; i++)
        {
            li_Noti[i].SetActive(false);
        }
        li_Noti.Clear();
    }



    /// <summary>
    /// Adds one step of progress to the current quest. It does nothing with no task, and progress
    /// never goes past endCount. With endCount 3, three calls take TaskParam from 0 to 3, the third
    /// shows the done popup, and a fourth call changes nothing.
    /// </summary>
    public void QuestClear()
    {
        if (data == null)
            return;
        
        if (INFO.TaskParam < data.endCount)
        {
            INFO.TaskParam += 1;
            // Each step is saved at once, before the completion check.
            SetNetWorkQuest();
            if (INFO.TaskParam >= data.endCount)
            {
                // On the step that reaches endCount, a popup shows the quest's localized name and
                // the markers are hidden.
                Singleton<PopupManager>.Instance.pop_NoticePopup.Show_QuestDone(Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI));
                CloseNoti();
            }
            Singleton<MainUI>.Instance.GPB_Normal.Refresh();
        }
    }
    /// <summary>
    /// Counts a sale toward a RepeatType 2 or 3 quest. It matches when the product's level equals
    /// the last three digits of originID; for example, quest 2017 counts only products with
    /// productLevel 17.
    /// </summary>
    public void CheckQuest_Sale_Repeat(ProductItem _item)
    {
        if (data == null)
            return;

        if (data.RepeatType != 2 && data.RepeatType !=3)
            return;
        
        int temp = Quest_OriginID % 1000;

        if (_item.productLevel == temp)
        {
            QuestClear();
        }
    }

    /// <summary>
    /// Title info found by the last CheckQuest_Title call that matched quest 1049 or 1050.
    /// </summary>
    TypeTitleInfo FindTitleItem;
    /// <summary>
    /// Quest 1049 checks the DailySupplies title and quest 1050 checks the Makeup title. Either one
    /// clears when that title's StarCount is at least 30. Any other quest returns before the
    /// lookup.
    /// </summary>
    public void CheckQuest_Title()
    {
        switch (Quest_OriginID)
        {
            case 1049:
                FindTitleItem = Singleton<CompanyManager>.Instance.GetTypeTitleInfo(eProductType.DailySupplies);
                break;
            case 1050:
                FindTitleItem = Singleton<CompanyManager>.Instance.GetTypeTitleInfo(eProductType.Makeup);
                break;
            default:
                return;
        }

        if(FindTitleItem.StarCount >= 30)
        {
            QuestClear();
        }
    }

    #region 조건박스


    /// <summary>
    /// Called with the id of a sold product. Each listed quest needs one specific product id, and
    /// some also need a company MatScore, SaleCount or PlanGradeScore threshold at the moment of
    /// the sale.
    /// </summary>
    public void CheckQuest_Sale(int id)
    {
        switch (Quest_OriginID)
        {
            case 1001:
                if (id == 1011100)
                    QuestClear();
                break;
            case 1004:
                if (id == 1011200)
                    QuestClear();
                break;
            case 1006:
                if (id == 1011300)
                    QuestClear();
                break;
            case 1009:
                if (id == 1011300)
                    QuestClear();
                break;
            case 1012:
                if (id == 1011400)
                    QuestClear();
                break;
            case 1017:
                if (id == 1011600)
                    QuestClear();
                break;
            case 1018:
                if (id == 1012100)
                    QuestClear();
                break;
            case 1027:
                if (id == 1012300)
                    QuestClear();
                break;
            case 1028:
                if (id == 1012400 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MatScore >= 800)
                    QuestClear();
                break;
            case 1029:
                if (id == 1012500 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleCount >= 70)
                    QuestClear();
                break;
            case 1030:
                if (id == 1012600 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanGradeScore >= 800)
                    QuestClear();
                break;
            case 1032:
                if (id == 1013300)
                    QuestClear();
                break;
            case 1033:
                if (id == 1013400 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleCount >= 150)
                    QuestClear();
                break;
            case 1035:
                if (id == 1021100)
                    QuestClear();
                break;
            case 1039:
                if (id == 1021300 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SaleCount >= 300)
                    QuestClear();
                break;
            case 1044:
                if (id == 1023100)
                    QuestClear();
                break;
            case 1045:
                if (id == 1021500 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanGradeScore >= 800)
                    QuestClear();
                break;
            case 1046:
                if (id == 1022300 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.PlanGradeScore >= 800)
                    QuestClear();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears the auto development quest of an employee once that employee's development automation
    /// is owned.
    /// </summary>
    public void CheckQuest_Auto_Develop()
    {
        switch (Quest_OriginID)
        {
            case 1007:
                if (CheckAutoDevelp(SawonID.WangIngeo))
                    QuestClear();
                break;
            case 1023:
                if (CheckAutoDevelp(SawonID.GeumBungeo))
                    QuestClear();
                break;
            case 1025:
                if (CheckAutoDevelp(SawonID.DoChwalnam))
                    QuestClear();
                break;
            case 1041:
                if (CheckAutoDevelp(SawonID.MunTokki))
                    QuestClear();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Finds the id of the Dev-type auto row that targets the given employee, keeping the last
    /// match if there are several. It returns true only when the company's List_Auto contains that
    /// id, and false when the table has no such row.
    /// </summary>
    bool CheckAutoDevelp(SawonID id)
    {
        int AutoID = -1;

        for (int i = 0; i < Singleton<TableDataManager>.Instance.m_AutoData.Count; i++)
        {
            if (Singleton<TableDataManager>.Instance.m_AutoData[i].type == AutoType.Dev &&
                Singleton<TableDataManager>.Instance.m_AutoData[i].targetId == (int)id)
            {
                AutoID = Singleton<TableDataManager>.Instance.m_AutoData[i].id;
            }
        }
        if (AutoID == -1)
            return false;

        var find = INFO.List_Auto.Find(r => r.Auto_Id == AutoID);

        if (find == null)
            return false;

        return true;
    }

    /// <summary>
    /// Same as CheckQuest_Auto_Develop, but it checks sales automation for quests 1008, 1024, 1026
    /// and 1042.
    /// </summary>
    public void CheckQuest_Auto_Sales()
    {
        switch (Quest_OriginID)
        {
            case 1008:
                if (CheckAutoSales(SawonID.WangIngeo))
                    QuestClear();
                break;
            case 1024:
                if (CheckAutoSales(SawonID.GeumBungeo))
                    QuestClear();
                break;
            case 1026:
                if (CheckAutoSales(SawonID.DoChwalnam))
                    QuestClear();
                break;
            case 1042:
                if (CheckAutoSales(SawonID.MunTokki))
                    QuestClear();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Same as CheckAutoDevelp, but it looks for rows of type AutoType.Sale.
    /// </summary>
    bool CheckAutoSales(SawonID id)
    {
        int AutoID = -1;

        for (int i = 0; i < Singleton<TableDataManager>.Instance.m_AutoData.Count; i++)
        {
            if (Singleton<TableDataManager>.Instance.m_AutoData[i].type == AutoType.Sale &&
                Singleton<TableDataManager>.Instance.m_AutoData[i].targetId == (int)id)
            {
                AutoID = Singleton<TableDataManager>.Instance.m_AutoData[i].id;
            }
        }
        if (AutoID == -1)
            return false;

        var find = INFO.List_Auto.Find(r => r.Auto_Id == AutoID);

        if (find == null)
            return false;



        return true;
    }

    /// <summary>
    /// Called after an employee's education. It clears only when that employee matches the one the
    /// current quest names.
    /// </summary>
    public void CheckQuest_Education(SawonID id)
    {
        switch (Quest_OriginID)
        {
            case 1000:
                if (id == SawonID.WangIngeo)
                    QuestClear();
                break;
            case 1011:
                if (id == SawonID.GeumBungeo)
                    QuestClear();
                break;
            case 1014:
                if (id == SawonID.DoChwalnam)
                    QuestClear();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears a hiring quest once the named employee is in List_SawonInfo.
    /// </summary>
    public void CheckQuest_HaveSawon()
    {
        switch (Quest_OriginID)
        {
            case 1010:
                if (CheckHaveSawon(SawonID.GeumBungeo))
                    QuestClear();
                break;
            case 1013:
                if (CheckHaveSawon(SawonID.DoChwalnam))
                    QuestClear();
                break;
            case 1020:
                if (CheckHaveSawon(SawonID.GoDeungeo))
                {
                    QuestClear();
                    // Quest 1020 also moves the tutorial to its SalePlace step and starts it,
                    // after the clear has been counted.
                    Singleton<TutorialManager>.Instance.SetTutorialProgress(TutorialPrograss.SalePlace);
                    Singleton<TutorialManager>.Instance.StartTutorial();
                }
                break;
            case 1040:
                if (CheckHaveSawon(SawonID.MunTokki))
                    QuestClear();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// True when the company's employee list has an entry with this id.
    /// </summary>
    bool CheckHaveSawon(SawonID id)
    {
        var find = INFO.List_SawonInfo.Find(r => r.id == id);

        if (find == null)
            return false;

        return true;
    }
    /// <summary>
    /// Quest 1002 clears on every call, with no other condition.
    /// </summary>
    public void CheckQuest_GetGold_AutoSale()
    {
        if (Quest_OriginID != 1002)
            return;
        
        QuestClear();
    }
    /// <summary>
    /// Quest 1003 clears only when costume 14100 is the one passed in.
    /// </summary>
    public void CheckQuest_Costume_Wangingeo(int Cos_id)
    {
        if (Quest_OriginID != 1003)
            return;

        if(Cos_id == 14100)
        {
            QuestClear();
        }
    }
    public void CheckQuest_Hobby_Wangingeo(SawonID id)
    {
        if (Quest_OriginID != 1005)
            return;

        if(id == SawonID.WangIngeo)
        {
            QuestClear();
        }
    }
    /// <summary>
    /// Quest 1048 clears once WangIngeo's HobbyCount is at least 20. It does nothing while that
    /// employee is not owned.
    /// </summary>
    public void CheckQuest_HobbyCount_Wangingeo()
    {
        if (Quest_OriginID != 1048)
            return;

        var find = INFO.List_SawonInfo.Find(r => r.id == SawonID.WangIngeo);
        if (find != null)
        {
            if(find.HobbyCount >= 20)
            {
                QuestClear();
            }
        }
    }
    /// <summary>
    /// Compares the gold from one sale with a threshold for each quest: 15000 for 1015, 200000 for
    /// 1031 and 500000 for 1036.
    /// </summary>
    public void CheckQuest_BestSale(long _GetGold)
    {
        if(Quest_OriginID == 1015)
        {
            if(_GetGold >= 15000)
            {
                QuestClear();
            }
        }
        else if (Quest_OriginID == 1031)
        {
            if (_GetGold >= 200000)
            {
                QuestClear();
            }
        }
        else if (Quest_OriginID == 1036)
        {
            if (_GetGold >= 500000)
            {
                QuestClear();
            }
        }
    }
    /// <summary>
    /// Rank needed by the current rank-up quest, set by the switch below.
    /// </summary>
    eRank rankTemp;
    /// <summary>
    /// Rank-up quests need WangIngeo at or above a rank: Sawon for 1016, Daeri for 1034, Gwajang
    /// for 1043 and Chajang for 1047. The &gt;= test depends on the eRank values growing with rank.
    /// </summary>
    public void CheckQuest_RankUp_Wangingeo()
    {
        switch (Quest_OriginID)
        {
            case 1016:
                rankTemp = eRank.Sawon;
                break;
            case 1034:
                rankTemp = eRank.Daeri;
                break;
            case 1043:
                rankTemp = eRank.Gwajang;
                break;
            case 1047:
                rankTemp = eRank.Chajang;
                break;
            default:
                return;
        }

        var find = INFO.List_SawonInfo.Find(r => r.id == SawonID.WangIngeo);
        if(find != null)
        {
            if (find.Rank >= rankTemp)
            {
                QuestClear();
            }
        }
    }
    /// <summary>
    /// Looks at the first TV in List_Object. Quest 1019 clears when that object's id is above
    /// 1819001.
    /// </summary>
    public void CheckQuest_ObjectUp_TV()
    {
        if (Quest_OriginID != 1019)
            return;

        var find = INFO.List_Object.Find(r => r.table.Type == ObjectType.TV);
        if(find != null)
        {
            if(find.id > 1819001)
            {
                QuestClear();
            }
        }
    }
    /// <summary>
    /// Starting an MnA match clears quest 1021 and quest 4000.
    /// </summary>
    public void CheckQuest_MnAStart()
    {
        if (Quest_OriginID != 1021 && Quest_OriginID != 4000)
            return;

        QuestClear();
    }
    /// <summary>
    /// Quest 1037 clears once the office is at eOffice.LV3 or higher. This depends on the enum
    /// order.
    /// </summary>
    public void CheckQuest_OfficeUp()
    {
        if (Quest_OriginID != 1037)
            return;

        if(INFO.Office >= eOffice.LV3)
        {
            QuestClear();
        }
    }
    /// <summary>
    /// Quest 1038 clears once the company owns three or more sale places.
    /// </summary>
    public void CheckQuest_SalePlaceBuy()
    {
        if (Quest_OriginID != 1038)
            return;

        if (INFO.List_SalePlace.Count >= 3)
        {
            QuestClear();
        }
    }
    #endregion
    /// <summary>
    /// Sends the company's current task index and progress to the server. Every change to either
    /// one goes through here.
    /// </summary>
    private void SetNetWorkQuest()
    {
        Singleton<NetworkManager>.Instance.Req_Company_Put_Quest(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TaskOriginID, Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TaskParam);
    }
    /// <summary>
    /// Returns the employee that an employee-centred quest refers to. Unlisted quests also fall
    /// back to WangIngeo, so the result never tells whether the quest involves an employee at all.
    /// </summary>
    public SawonID isQuestSawon()
    {
        SawonID id;
        switch (Quest_OriginID)
        {
            case 1000:
            case 1003:
            case 1005:
            case 1016:
            case 1043:
            case 1047:
            case 1048:
            case 1034:

                id = SawonID.WangIngeo;
                break;
            case 1011:
                id = SawonID.GeumBungeo;
                break;
            case 1014:
                id = SawonID.DoChwalnam;
                break;
            default:
                id = SawonID.WangIngeo;
                break;
        }

        return id;
    }
}
