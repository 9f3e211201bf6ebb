// Stand-in for the Google Play Games plugin (the sign-in service): sign-in as the player that PLAYER_ID
// names; achievements, events and the leaderboard recorded in memory and shown as text; saved games kept
// in memory; no quests. Callbacks run at once, on the caller's thread.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform s_Instance;

        /// <summary>What the service has recorded: achievement progress in percent, incremental achievement
        /// steps, event counts, the player's best score on each leaderboard, and the saved games' bytes.</summary>
        public static readonly Dictionary<string, double> RecordedAchievements = new Dictionary<string, double>();
        public static readonly Dictionary<string, int> RecordedSteps = new Dictionary<string, int>();
        public static readonly Dictionary<string, ulong> RecordedEvents = new Dictionary<string, ulong>();
        public static readonly Dictionary<string, long> RecordedScores = new Dictionary<string, long>();
        public static readonly Dictionary<string, byte[]> SavedGames = new Dictionary<string, byte[]>();
        /// <summary>The text of the last screen the service showed (achievements or leaderboard).</summary>
        public static string ShownText { get; private set; } = "";

        readonly LocalUser m_LocalUser = new LocalUser();

        /// <summary>
        /// The flag is only stored: nothing in this stub reads it, whereas the plugin switches its
        /// own debug logging with it.
        /// </summary>
        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return s_Instance ?? (s_Instance = new PlayGamesPlatform()); }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>Forgets the sign-in and everything recorded, and gives Social back its own platform.</summary>
        public static void ResetStandIn()
        {
            s_Instance = null;
            Social.Active = new Local();
            RecordedAchievements.Clear(); RecordedSteps.Clear(); RecordedEvents.Clear(); RecordedScores.Clear();
            SavedGames.Clear(); SavedGameClient.s_LastWritten = null;
            ShownText = "";
        }

        public ILocalUser localUser { get { return m_LocalUser; } }
        public IEventsClient Events { get; } = new EventsClient();
        public IQuestsClient Quests { get; } = new QuestsClient();
        public ISavedGameClient SavedGame { get; } = new SavedGameClient();

        static bool SignedIn { get { return s_Instance != null && s_Instance.m_LocalUser.authenticated; } }

        public void Authenticate(Action<bool> callback) { m_LocalUser.Authenticate(callback); }

        public void SignOut() { m_LocalUser.SignOut(); }

        /// <summary>An achievement without an id is none that the service knows: it answers false and records nothing.</summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool known = SignedIn && achievementID != null;
            if (known) RecordedAchievements[achievementID] = Math.Max(progress, RecordedAchievements.GetValueOrDefault(achievementID));
            callback(known);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            bool known = SignedIn && achievementID != null;
            if (known) RecordedSteps[achievementID] = RecordedSteps.GetValueOrDefault(achievementID) + steps;
            callback(known);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (SignedIn && (!RecordedScores.TryGetValue(board, out long best) || score > best)) RecordedScores[board] = score;
            callback(SignedIn);
        }

        public void ShowAchievementsUI()
        {
            Show("Achievements", RecordedAchievements.Select(a => a.Key + ": " + a.Value + "%")
                .Concat(RecordedSteps.Select(a => a.Key + ": " + a.Value + " steps")));
        }

        public void ShowLeaderboardUI()
        {
            Show("Leaderboards", RecordedScores.Select(s => s.Key + ": " + m_LocalUser.userName + " " + s.Value));
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Show("Leaderboard " + leaderboardId, RecordedScores.Where(s => s.Key == leaderboardId)
                .Select(s => m_LocalUser.userName + " " + s.Value));
        }

        void Show(string title, IEnumerable<string> lines)
        {
            if (!SignedIn)
            {
                Debug.LogWarning("Play Games: " + title + " can only be shown after authentication.");
                return;
            }
            ShownText = title + "\n" + string.Join("\n", lines);
            Debug.Log(ShownText);
        }

        class EventsClient : IEventsClient
        {
            public void IncrementEvent(string eventId, uint stepsToIncrement)
            {
                if (SignedIn) RecordedEvents[eventId] = RecordedEvents.GetValueOrDefault(eventId) + stepsToIncrement;
            }
        }

        /// <summary>The service holds no quests: its screen closes with nothing chosen.</summary>
        class QuestsClient : IQuestsClient
        {
            public void ShowAllQuestsUI(Action<QuestUiResult, IQuest, IQuestMilestone> callback)
            {
                callback(SignedIn ? QuestUiResult.UserCanceled : QuestUiResult.NotAuthorized, null, null);
            }

            public void Accept(IQuest quest, Action<QuestAcceptStatus, IQuest> callback)
            {
                callback(SignedIn ? QuestAcceptStatus.QuestNoLongerAvailable : QuestAcceptStatus.NotAuthorized, null);
            }

            public void ClaimMilestone(IQuestMilestone milestone, Action<QuestClaimMilestoneStatus, IQuest, IQuestMilestone> callback)
            {
                callback(SignedIn ? QuestClaimMilestoneStatus.MilestoneClaimFailed : QuestClaimMilestoneStatus.NotAuthorized, null, null);
            }
        }

        class SavedGameMetadata : ISavedGameMetadata
        {
            public string Filename { get; set; }
        }

        class SavedGameClient : ISavedGameClient
        {
            internal static string s_LastWritten;

            /// <summary>The player picks the game saved last; with none, a new save where the screen offers one.</summary>
            public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
                bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
            {
                if (!SignedIn) { callback(SelectUIStatus.AuthenticationError, null); return; }
                // No picker is shown, unlike the plugin's saved-game screen.
                // maxDisplayedSavedGames only trims the logged list, and showDeleteSaveUI is
                // ignored.
                Debug.Log(uiTitle + ": " + string.Join(", ", SavedGames.Keys.Take((int)maxDisplayedSavedGames)));
                if (s_LastWritten != null) callback(SelectUIStatus.SavedGameSelected, new SavedGameMetadata { Filename = s_LastWritten });
                else if (showCreateSaveUI) callback(SelectUIStatus.SavedGameSelected, new SavedGameMetadata { Filename = "" });
                else callback(SelectUIStatus.UserClosedUI, null);
            }

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
                ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                if (!SignedIn) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
                // The data source and the conflict strategy are ignored, since each file holds a
                // single version and no conflict can arise. Opening a name that was never saved
                // starts it with empty data.
                if (!SavedGames.ContainsKey(filename)) SavedGames[filename] = new byte[0];
                callback(SavedGameRequestStatus.Success, new SavedGameMetadata { Filename = filename });
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
                byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                if (!SignedIn) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
                // The description is the only part of the metadata update kept, because the
                // builder here carries nothing else. The bytes are copied, so later changes to the
                // caller's array do not reach the stored game.
                SavedGames[metadata.Filename] = (byte[])updatedBinaryData.Clone();
                s_LastWritten = metadata.Filename;
                Debug.Log("Saved game " + metadata.Filename + ": " + updateForMetadata.mDescription);
                callback(SavedGameRequestStatus.Success, metadata);
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                if (!SignedIn) { completedCallback(SavedGameRequestStatus.AuthenticationError, null); return; }
                completedCallback(SavedGameRequestStatus.Success, (byte[])SavedGames[metadata.Filename].Clone());
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>The plugin's real-time multiplayer: GPGS_Manager imports the namespace and uses nothing of it.</summary>
    public interface IRealTimeMultiplayerClient { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEventsClient
    {
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

namespace GooglePlayGames.BasicApi.Quests
{
    public enum QuestUiResult { UserRequestsQuestAcceptance, UserRequestsMilestoneClaiming, NotAuthorized = -3, UserCanceled = -6 }
    public enum QuestAcceptStatus { Success, NotAuthorized = -3, QuestNoLongerAvailable = -5 }
    public enum QuestClaimMilestoneStatus { Success, NotAuthorized = -3, MilestoneClaimFailed = -6 }

    public interface IQuestMilestone
    {
        byte[] CompletionRewardData { get; }
    }

    public interface IQuest
    {
        IQuestMilestone Milestone { get; }
    }

    public interface IQuestsClient
    {
        void ShowAllQuestsUI(Action<QuestUiResult, IQuest, IQuestMilestone> callback);
        void Accept(IQuest quest, Action<QuestAcceptStatus, IQuest> callback);
        void ClaimMilestone(IQuestMilestone milestone, Action<QuestClaimMilestoneStatus, IQuest, IQuestMilestone> callback);
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2, AuthenticationError = -3 }
    public enum SavedGameRequestStatus { Success = 1, AuthenticationError = -3 }
    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
    }

    public struct SavedGameMetadataUpdate
    {
        internal string mDescription;

        public struct Builder
        {
            string mDescription;

            public Builder WithUpdatedDescription(string description)
            {
                mDescription = description;
                return this;
            }

            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate { mDescription = mDescription }; }
        }
    }

    public interface ISavedGameClient
    {
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }
}
