using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: registers each scene's roots as the scene files would hold them, declares the
/// animation events that the clips would send, loads "Logo", then runs frames and reads the
/// player's lines: tap NAME, type NAME TEXT, drag NAME X Y, back, wait SECONDS, look, quit.
/// </summary>
public static class Program
{
    public static void Register()
    {
        Engine.RegisterScene("Logo", typeof(LogoSceneManager));
        Engine.RegisterScene("TableLoad", typeof(TableLoadManager), typeof(GPGS_Manager), typeof(BackButtonManager));
        Engine.RegisterScene("BusinessWarfare", typeof(MainManager));

        // The clips' events, at the game time after their object is shown.
        Engine.DeclareAnimationEvent(typeof(Work_StartUI), "EndAnim", 1.5f);
        Engine.DeclareAnimationEvent(typeof(QuestAnimation), "ChangeQuest", 1f);
        Engine.DeclareAnimationEvent(typeof(EventCharacterAppear), "EndAnim", 2f);
        Engine.DeclareAnimationEvent(typeof(MnA_BattleStart), "SoundEffect", 0.2f);
        Engine.DeclareAnimationEvent(typeof(MnA_BattleStart), "ShowEffect", 0.5f);
        Engine.DeclareAnimationEvent(typeof(MnA_BattleStart), "ChangeMakeUI", 1.5f);
        Engine.DeclareAnimationEvent(typeof(MnA_BattleStart), "MakeStart", 2f);
        // The NGUI callback set in the inspector: the notice's tween calls EndTween when it finishes.
        Engine.DeclareSceneSetup(typeof(MoveNotice), c => ((MoveNotice)c).Tp.onFinished.Add(((MoveNotice)c).EndTween));
        // The battle's opening plays on over the office once the M&A tab closes: the scene holds it beside the tab, not in it.
        Engine.DeclareSceneSetup(typeof(MnAUI), c => ((MnAUI)c).MnAStart.transform.SetParent(c.transform.parent, false));
        // The settlement's close button calls MnACalculate.Hide, which saves the day.
        Engine.DeclareSceneSetup(typeof(MnACalculate), c => UIEventListener.Get(c.transform.Find("btn_Close").gameObject).onClick = go => ((MnACalculate)c).Hide());
        // The quest's notice fades out over its tween, which then closes it (else the clock stays stopped behind it).
        Engine.DeclareSceneSetup(typeof(NoticePopup), c => { ((NoticePopup)c).tw_alpha_Quest.duration = 3f; ((NoticePopup)c).tw_alpha_Quest.onFinished.Add(((NoticePopup)c).Hide); });
        // The item list's help button opens the grade table of the chosen type (HelpPopup.Show).
        Engine.DeclareSceneSetup(typeof(ItemSelectPopup), c => UIEventListener.Get(c.transform.Find("btn_Help").gameObject).onClick = go => Singleton<OfficeUI>.Instance.Popup_Help.Show());

        // The office's scene: its background, a desk for each seat of the largest office (each with
        // its path to the door), and every object but the kiosk, which stands at the sale place.
        Engine.DeclareSceneSetup(typeof(Office), c => OfficeScene((Office)c));

        // The groups that hold a screen's widgets, as its code shows and hides them.
        Nest(typeof(ADContent), "btn_Watch: lb_Watch", "go_Timer: lb_Timer");
        Nest(typeof(AutoUI), "go_Develop: sc_Develop gr_Develop", "go_Sales: sc_Sales gr_Sales");
        Nest(typeof(BuyOfficePopup), "go_Office: lb_Name lb_Info", "go_Object: lb_ObjName lb_ObjInfo sp_Icon");
        Nest(typeof(EventPopup_BusinessFair), "btn_Accept: lb_Accept", "btn_Cancel: lb_Cancel", "btn_Join: lb_Join", "btn_PPT: lb_PPT", "btn_Model: lb_Model", "btn_Celeb: lb_Celeb", "btn_Result: lb_Result", "btn_Close: lb_Close");
        Nest(typeof(MnAContent), "Active: sp_Icon lb_Name lb_Sales go_Main go_Sub", "go_Main: lb_Challenge btn_Challenge lb_Delete_Main lb_Delete_MainValue btn_Delete_Main", "go_Sub: lb_Delete_Sub btn_Delete_Sub", "DeActive: lb_Deactive go_Lock");
        Nest(typeof(NoticePopup), "go_GetGold: lb_GetGoldTitle lb_GetGold sp_GoodsIcon lb_Get", "go_Quest: lb_Quest lb_QuestDone", "go_Normal: lb_Title lb_Info");
        Nest(typeof(OfficeUI), "MnAPrograss: lb_MnAPrograss");
        Nest(typeof(Production_MaterialSelectUI), "go_Hint: lb_Hint");
        Nest(typeof(QuestUI), "go_Quest: lb_Name lb_Count sp_Filled lb_Reward go_Done", "go_None: lb_Timer");
        Nest(typeof(RankingUI), "go_Rank: sc_Rank gr_Rank MyRank", "go_MySales: sc_MySales gr_MySales lb_StackGold btn_GetGold lb_GetGold");
        Nest(typeof(SawonContent2), "BlockObject: go_Question lb_Lock", "EquipObject: lb_Work");
        Nest(typeof(SkillButtonManager), "btn_Skill1: sp_Skill1 sp_Cool1 lb_Cool1", "btn_Skill2: sp_Skill2 sp_Cool2 lb_Cool2", "btn_Skill3: sp_Skill3 sp_Cool3 lb_Cool3");
        Nest(typeof(TableLoadManager), "go_Login: lb_LoginState");
        Nest(typeof(WardrobeContent), "go_isEquip: lb_Equip", "go_isHave: lb_isBuy sp_Color");

        // The lists that the scenes fill in the inspector.
        Engine.DeclareSceneList(typeof(TutorialUI), "ColliderSet", 4);
        Engine.DeclareSceneList(typeof(Plan_ResultUI), "li_Star", 6);
        Engine.DeclareSceneList(typeof(SawonInfoPopup), "li_Stat", 5);
        Engine.DeclareSceneList(typeof(HobbySelectPopup), "lb_HobbyName", 5);
        Engine.DeclareSceneList(typeof(HobbySelectPopup), "lb_HobbyStat", 5);
        Engine.DeclareSceneList(typeof(HelpPopup), "li_Contents", 5);
        Engine.DeclareSceneList(typeof(ADPopup), "li_Contents", 3);
        Engine.DeclareSceneList(typeof(EventPopup_Normal), "li_BG", 9);
        Engine.DeclareSceneList(typeof(EventPopup_BusinessFair), "li_BG", 5);
    }

    /// <summary>Each "group: field ..." puts those fields' objects inside the group's object, as the scene holds them.</summary>
    static void Nest(Type screen, params string[] groups)
    {
        Transform Part(Component c, string field)
        {
            object value = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
            return value is GameObject go ? go.transform : ((Component)value).transform;
        }
        Engine.DeclareSceneSetup(screen, c =>
        {
            foreach (string[] group in groups.Select(g => g.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries)))
                foreach (string field in group.Skip(1))
                {
                    Transform part = Part(c, field);
                    if (part.parent == c.transform) part.SetParent(Part(c, group[0]), false);
                }
        });
    }

    static void OfficeScene(Office office)
    {
        office.m_Background = office.transform.Find("Office_BG").GetComponent<SpriteRenderer>();
        int deskCount = Singleton<TableDataManager>.Instance.m_OfficeData.Max(r => r.sawonCount);
        office.List_Desk = new List<Desk>();
        for (int i = 0; i < deskCount; i++)
        {
            Transform desk = office.transform.Find("Desk_" + i);
            desk.Find("Door").GetComponent<MotionPath>();
            office.List_Desk.Add(desk.GetComponent<Desk>());
        }
        office.List_Object = new List<ObjectInfo>();
        foreach (ObjectType type in Enum.GetValues(typeof(ObjectType)))
        {
            if (type == ObjectType.Kiosk) continue;
            ObjectInfo obj = office.transform.Find(type.ToString()).GetComponent<ObjectInfo>();
            obj.Type = type;
            office.List_Object.Add(obj);
        }
    }

    public static int Main(string[] args)
    {
        if (Array.IndexOf(args, "--log") >= 0) Debug.Output = Console.Error;
        Register();
        // Each player's phone keeps its storage in a file of its own.
        PlayerPrefs.KeepIn(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-phone",
            (Environment.GetEnvironmentVariable("PLAYER_ID") ?? "signed-out") + ".json"));
        SceneManager.LoadScene("Logo");
        string scene = "";
        void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f && !Application.HasQuit)
            {
                Engine.Frame();
                if (Engine.ActiveScene != scene) Console.WriteLine("[scene " + (scene = Engine.ActiveScene) + "]");
            }
        }
        // The logo plays, then the title screen loads its tables and signs in.
        Run(5f);
        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                switch (words[0])
                {
                    case "tap": Device.Tap(words[1]); Run(1f); break;
                    case "type": Device.Type(words[1], words.Length > 2 ? words[2] : ""); Run(1f); break;
                    case "drag": { string[] xy = words[2].Split(' '); Device.Drag(words[1], float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)); Run(1f); break; }
                    case "back": Device.Back(); Run(1f); break;
                    case "wait": Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "look": Console.Write(Device.Look()); break;
                    case "quit": return 0;
                    default: Console.WriteLine("? tap NAME | type NAME TEXT | drag NAME X Y | back | wait SECONDS | look | quit"); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
        }
        if (Application.HasQuit) Console.WriteLine("[quit]");
        return 0;
    }
}
