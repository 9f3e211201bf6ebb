// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the active social platform and its
// local user. Signing in succeeds as the player named by the setting PLAYER_ID; without it, it fails.
using System;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Unity's own local platform until a plugin (PlayGamesPlatform.Activate) takes over.</summary>
        public static SocialPlatforms.ISocialPlatform Active { get; set; } = new SocialPlatforms.Local();
        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ILeaderboard { }

    public class Local : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new LocalUser();
    }

    /// <summary>The phone's signed-in player: the account that the setting PLAYER_ID names.</summary>
    public class LocalUser : ILocalUser
    {
        public string id { get; private set; } = "";
        public string userName { get; private set; } = "";
        public bool authenticated { get; private set; }
        /// <summary>No avatar has been loaded, as before the platform hands one over.</summary>
        public Texture2D image { get { return null; } }

        public void Authenticate(Action<bool> callback)
        {
            string player = Environment.GetEnvironmentVariable("PLAYER_ID");
            if (!string.IsNullOrEmpty(player))
            {
                id = userName = player;
                authenticated = true;
            }
            callback(authenticated);
        }

        internal void SignOut()
        {
            id = userName = "";
            authenticated = false;
        }
    }
}
