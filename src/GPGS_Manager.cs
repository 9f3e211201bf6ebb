using System;
using System.IO;
using System.Xml; 
using System.Xml.Serialization;
using UnityEngine; 
 
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;

using GooglePlayGames.BasicApi.Events;      // Events
using GooglePlayGames.BasicApi.Quests;      // 퀘스트

public class GPGS_Manager : Singleton<GPGS_Manager>
{
    #region ■■■■■■ - Google Play Game Services 초기 설정 함수

    // 초기화
    public bool bLogin { get; set; }

    public CharacterData SaveData = new CharacterData();

    // GPGS 초기화 (로그인 구현 /  하이스코어, 업적, 퀘스트, 스냅샷 작업)

    // 스냅샷 데이터 변수 
    private bool isSaving; 
    public static bool IsLoadScore = false;

    public static long MyHighScore;
    public static ILeaderboard HighScoreLeaderboard;

    private SaveSlot slot0;
    public SaveSlot GetSlotData() {
        if (!bLogin) {
            return null;
        }
        return slot0;
    }
    public class SaveSlot
    {
        public SaveSlot(string _initData)
        {
            data = _initData;
            state = "Initialized, modified";
        }

        public byte[] ToBytes()
        {
            return System.Text.Encoding.Default.GetBytes(data);
        }

        public static SaveSlot FromBytes(byte [] bytes)
        {
            return FromString(System.Text.Encoding.Default.GetString(bytes));
        }

        public static SaveSlot FromString(string _s)
        {
            return new SaveSlot("TempData")
            {
                data = _s,
                state = "Loaded successfully"
            };
        }


        private string data;
        private string state;

        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
        public string State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
    }

    // GPGS 초기화
    void Start()
    {
#if UNITY_ANDROID
        InitializeGPGS();
#endif
    }

    // GPGS 초기화
    public void InitializeGPGS()
    {
        bLogin			= false;
        SaveData.lv		= 1;
        SaveData.money	= 0;
        SaveData.exp	= 0;

        slot0			= new SaveSlot("New Game Data - null");

        // GPGS 사용 (기본 연동)
        PlayGamesPlatform.Activate();

        // 디버그 로그 작성 활성화 : 실제빌드에서는 false 로 변경.
        PlayGamesPlatform.DebugLogEnabled = false;
        
        // Google Play Game Service 인증.
        PlayGamesPlatform.Instance.Authenticate((bool _success) =>
        {
            bLogin = _success;
            // result = success 값으로 로그인 상태로 설정.
            if (_success)
            {
                slot0.State = "Authenticated";

                // Game에서 username 이용
                string username = GetNameGPGS();
                Debug.Log("username :::::::::::::::" + username);
            }
            else
            { // 로그인 실패시 처리
                Debug.LogWarning("Authentication failed!");
            }
        });

        Debug.Log("구글 플레이 게임 서비스 초기화!!");
    }

    #endregion

    #region ■■■■■■ - Login 관련 함수

    public void LoginGPGS()
    {
        // 로그인 상태 체크
        // 로그인 되어있지 않으면
        if (!Social.localUser.authenticated)
        {
            // 연동
            Social.localUser.Authenticate(LoginCallBackGPGS);
        }
    }

    public void LoginCallBackGPGS(bool result) {
        bLogin = result;
        if (result)
        {
            Debug.Log("로그인!");
        }
        else
        {
            Debug.Log("로그인 실패!!!!");
        }
    }

    public void LogoutGPGS()
    {
        // 로그인이 돼 있다면  로그아웃
        if (Social.localUser.authenticated) {
            ((PlayGamesPlatform)Social.Active).SignOut();
            Debug.Log("로그 아웃!!!");
            bLogin = false;
        }
    }

    public string GetIDGPGS()
    {
        if (Social.localUser.authenticated)
        {
            return Social.localUser.id;
        }
        return null;
    }

    public Texture2D GetImageGPGS()
    {
        if (Social.localUser.authenticated)
        {
            return Social.localUser.image;
        }
        return null;
    }

    public string GetNameGPGS()
    {
        if (Social.localUser.authenticated)
        {
            return Social.localUser.userName;
        }
        return null;
    }

    #endregion

    #region ■■■■■■ - 업적 관련 함수

    public void ShowAchievementsUI()
    {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    public void ReportProgress(string _id, float _value)
    {
        PlayGamesPlatform.Instance.ReportProgress(
            _id,
            _value,
            (bool success) => {
                if (success)
                {
                    Debug.Log("AchieveProgress Success");
                }
                else
                {
                    Debug.Log("AchieveProgress Fail");
                }
            });
    }

    public void IncrementAchieve(string _id, int _step)
    {
        Debug.Log("구글 업적 ID:" + _id + "  증가량: " + _step);
        PlayGamesPlatform.Instance.IncrementAchievement(
            _id,
            _step,
            (bool success) => {
                if (success)
                {
                    Debug.Log("IncrementAchieve Success");
                }
                else
                {
                    Debug.Log("IncrementAchieve Fail");
                }
            });
    }
    string[] Type_AchieveID  = new string[4];
    public string[] GetAchieveID(eProductType _Type)
    {
        switch (_Type)
        {

            case eProductType.Food:                 // 식료품
                // 식료품
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_FOOD_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_FOOD_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_FOOD_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_FOOD_50";
                break;

            case eProductType.DailySupplies:        // 일용품
                // 일용품
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_DAILY_SUPPLIES_50";
                break;

            case eProductType.Makeup:               // 화장품    
                // 화장품
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_MAKEUP_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_MAKEUP_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_MAKEUP_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_MAKEUP_50";
                break;

            case eProductType.BabySupplies:         // 아기용품
                // 아기용품
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_BABY_SUPPLIES_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_BABY_SUPPLIES_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_BABY_SUPPLIES_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_BABY_SUPPLIES_50";
                break;

            case eProductType.Leisure:              // 레져   
                // 레져
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_LEISURE_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_LEISURE_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_LEISURE_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_LEISURE_50";
                break;

            case eProductType.Toy:                  // 장난감   
                // 장난감
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_TOY_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_TOY_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_TOY_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_TOY_50";
                break;

            case eProductType.Cloth:                // 의류  
                // 의류
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_CLOTH_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_CLOTH_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_CLOTH_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_CLOTH_50";
                break;

            case eProductType.Furniture:            // 가구   
                // 가구
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_FURNITURE_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_FURNITURE_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_FURNITURE_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_FURNITURE_50";
                break;

            case eProductType.Electronic:           // 전자
                // 전자
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_ELECTRONIC_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_ELECTRONIC_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_ELECTRONIC_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_ELECTRONIC_50";
                break;

            case eProductType.LargeHomeAppliances:  // 대형 가전   
                // 대형가전
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_LARGE_HOME_APPLIANCES_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_LARGE_HOME_APPLIANCES_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_LARGE_HOME_APPLIANCES_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_LARGE_HOME_APPLIANCES_50";
                break;

            case eProductType.Computer:             // 컴퓨터
                // 컴퓨터
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_COMPUTER_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_COMPUTER_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_COMPUTER_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_COMPUTER_50";
                break;

            case eProductType.CarSupplies:          // 자동차용품
                // 자동차 용품
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_CAR_SUPPLIES_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_CAR_SUPPLIES_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_CAR_SUPPLIES_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_CAR_SUPPLIES_50";
                break;

            case eProductType.Robot:                // 로봇
                // 로봇
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_ROBOT_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_ROBOT_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_ROBOT_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_ROBOT_50";
                break;

            case eProductType.Bio:                 // 바이오
                // 바이오
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_BIO_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_BIO_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_BIO_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_BIO_50";
                break;

            case eProductType.Software:            // 소프트웨어
                // 소프트웨어
                Type_AchieveID[0] = "YOUR_ACHIEVEMENT_ID_SOFTWARE_5";
                Type_AchieveID[1] = "YOUR_ACHIEVEMENT_ID_SOFTWARE_10";
                Type_AchieveID[2] = "YOUR_ACHIEVEMENT_ID_SOFTWARE_20";
                Type_AchieveID[3] = "YOUR_ACHIEVEMENT_ID_SOFTWARE_50";
                break;

            default: return new string[0];
        
        }
        return Type_AchieveID;
    }
    #endregion

    #region ■■■■■ - 이벤트 관련 함수

    // 이벤트 이벤트키 정보 업데이트
    public void IncrementsEvent(string eventName , uint value)
    {
        // 이벤트 키에 정보를 저장하여 보내준다.
        PlayGamesPlatform.Instance.Events.IncrementEvent(eventName, value);
    }
    
    #endregion

    #region ■■■■■ - 퀘스트 관련 함수

    // 퀘스트를 보여주는 함수
    public void ShowQuestsUI()
    {
        PlayGamesPlatform.Instance.Quests.ShowAllQuestsUI((QuestUiResult result, IQuest quest, IQuestMilestone milestone) =>
        {
            if (result == QuestUiResult.UserRequestsQuestAcceptance)
            {
                AcceptQuest(quest);
            }

            if (result == QuestUiResult.UserRequestsMilestoneClaiming)
            {
                ClaimMilestone(milestone);
            }
        });
    }

    // 이벤트 수락
    void AcceptQuest(IQuest toAccept)
    {
        PlayGamesPlatform.Instance.Quests.Accept(toAccept, (QuestAcceptStatus status, IQuest quest) =>
        {
            if (status == QuestAcceptStatus.Success)
            {
                Debug.Log("퀘스트 수락 완료!");
            }
            else
            {
                Debug.Log("퀘스트 수락 실패!");
            }
        });
    }

    // Milestone 을 받아주기
    void ClaimMilestone(IQuestMilestone toClaim)
    {
        PlayGamesPlatform.Instance.Quests.ClaimMilestone(toClaim, (QuestClaimMilestoneStatus status, IQuest quest, IQuestMilestone milestone) =>
        {
            if (status == QuestClaimMilestoneStatus.Success)
            {
                byte[] detail = quest.Milestone.CompletionRewardData;
                string CompleteData = System.Text.Encoding.UTF8.GetString(detail);
                JSONObject j = new JSONObject(CompleteData); 

                Debug.Log("퀘스트 완료 데이터 :" + CompleteData);
                for (int i = 0; i < j.keys.Count; i++)
                {
                    // 원하는 Key 값으로 검색하자. 
                    switch (j.keys[i])
                    {
                        case "BonusGold":
                            MainUI.Instance.GoldPlusEffect(int.Parse(j.list[i].ToString()));
                            break;
                    }
                }
            }
            else
            {
                Debug.Log("ClaimMilestone 실패");
            }

        });
    }

    #endregion

    #region ■■■■■ - 리더보드 관련 함수
    // 리더 보드를 보여주는 함수
    public void ShowLeaderBoardUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    // 랭킹을 보여주는 함수
    public void ShowLeaderBoardUI_One()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }

    //점수 보고
    public void ReportScore(long _value) 
    {
        PlayGamesPlatform.Instance.ReportScore(
            _value,
            "YOUR_LEADERBOARD_ID",
            (bool success) => {
                if (success)
                {
                    Debug.Log("ReportScore Success : YOUR_LEADERBOARD_ID");
                }
                else
                {
                    Debug.Log("ReportScore Fail : YOUR_LEADERBOARD_ID");
                }
            });
    }

    public void loadLeaderboards()
    {
#if !UNITY_EDITOR
        if (Application.isEditor)
        {
            return;
        }

        if (Social.localUser.authenticated)
        {
            this.getHighScoreFromLeaderboard();
        }
#endif
    }

    private void getHighScoreFromLeaderboard()
    {
    }
    public string objectToString(System.Object _class)
    {
        var serializer = new XmlSerializer(typeof(CharacterData));
        using (StringWriter writer = new StringWriter())
        {
            serializer.Serialize(writer, _class);
            return writer.ToString();
        }
    }

    public CharacterData stringToObject(string _xmlString)
    {
        var serializer = new XmlSerializer(typeof(CharacterData));
        XmlTextReader reader = new XmlTextReader(new StringReader(_xmlString));
        reader.XmlResolver = null;
        return (CharacterData)serializer.Deserialize(reader);
    }

    public void SaveGameDataFromCharacterData()
    {
        Debug.Log("캐릭터 데이터 => 구글 데이터 세이브");
        Debug.Log("lv: " + SaveData.lv + "    Exp: " + SaveData.exp + "   Money: " + SaveData.money);
        slot0.Data = objectToString(SaveData);
    }

    public void LoadGameDataFromGPGS(string _xmlData)
    {
        Debug.Log("구글 데이터 => 캐릭터 데이터 로드");
        Debug.Log(_xmlData);
        SaveData = stringToObject(_xmlData);
    }


    #endregion

    #region ■■■■■ - 스냅샷 관련 함수

    public void ShowSaveUI()
    {
        isSaving = true;
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select Slot to Save",
            1, true, true, SavedGameSelected);
    }

    public void ShowLoadUI()
    {
        isSaving = false;
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select Slot to Load",
            1, false, false, SavedGameSelected);
    }

    public void SavedGameSelected(SelectUIStatus _status, ISavedGameMetadata _game)
    {
        if (_status == SelectUIStatus.SavedGameSelected)
        {
            string filename = _game.Filename;
            if (isSaving)
            {
                if (filename == null || filename.Length == 0)
                {
                    filename = "save" + System.DateTime.Now.ToBinary();
                }
            }

            if (isSaving)
            {
                slot0.State = "Saving to " + filename;
            }
            else
            {
                slot0.State = "Loading from " + filename;
            }

            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                filename,
                DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                SavedGameOpened);
        }
        else
        {
            Debug.LogWarning("Error selecting save game: " + _status);
        }
    }
    
    public void SavedGameOpened(SavedGameRequestStatus _status, ISavedGameMetadata _game)
    {
        if (_status == SavedGameRequestStatus.Success)
        {
            if (isSaving) {
                // 저장을 체크 한 상태라면 실행
                // => 캐릭터 데이터를 구글 데이터로 저장
                SaveGameDataFromCharacterData();

                Debug.Log("저장된 정보" + slot0.Data);

                slot0.State = "Opened, now writing";
                byte[] data = slot0.ToBytes();

                // 구글에 저장  
                SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder()
                     .WithUpdatedDescription("Saved Game at " + System.DateTime.Now)
                     .Build();
                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(_game, update, data, SavedGameWritten);
            } else {
                // 저장을 체크 하지 않은 상태라면 실행
                // => 캐릭터 데이터로 구글 데이터를 받아옴
                slot0.State = "Opened, reading...";
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(_game, SavedGameLoaded);
            }
        }
        else 
        {
            Debug.LogWarning("Error opening game: " + _status);
        }
    }

    public void SavedGameLoaded(SavedGameRequestStatus _status, byte[] _data)
    {
        if (_status == SavedGameRequestStatus.Success)
        {
             slot0 = SaveSlot.FromBytes(_data);
            LoadGameDataFromGPGS(slot0.Data);
        }
        else
        {
            Debug.LogWarning("Error reading game: " + _status);
        }
    }
    public void SavedGameWritten(SavedGameRequestStatus _status, ISavedGameMetadata _game)
    {
        if (_status == SavedGameRequestStatus.Success)
        {
            slot0.State = "Saved!";
        }
        else
        {
            Debug.LogWarning("Error saving game: " + _status);
        }
    }
    #endregion
}
