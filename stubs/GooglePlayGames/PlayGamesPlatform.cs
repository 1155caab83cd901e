// Stand-in for Google Play Games (no Google sign-in here): signing in gives a local test user.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    /// <summary>What the sign-in asks for: the user's e-mail and an ID token.</summary>
    public class PlayGamesClientConfiguration
    {
        public bool EnableEmail { get; private set; }
        public bool IsRequestingIdToken { get; private set; }

        public class Builder
        {
            private readonly PlayGamesClientConfiguration m_config = new PlayGamesClientConfiguration();

            public Builder RequestEmail()
            {
                m_config.EnableEmail = true;
                return this;
            }

            // No server auth code is ever given here.
            public Builder RequestServerAuthCode(bool forceRefresh)
            {
                return this;
            }

            public Builder RequestIdToken()
            {
                m_config.IsRequestingIdToken = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return m_config;
            }
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>Activate makes it Social.Active, so Social.localUser is its PlayGamesLocalUser.</summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform s_instance;
        private static PlayGamesClientConfiguration s_config = new PlayGamesClientConfiguration.Builder().Build();

        private readonly PlayGamesLocalUser m_localUser;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return s_instance ?? (s_instance = new PlayGamesPlatform()); }
        }

        private PlayGamesPlatform()
        {
            m_localUser = new PlayGamesLocalUser(this);
        }

        internal PlayGamesClientConfiguration Config
        {
            get { return s_config; }
        }

        public ILocalUser localUser
        {
            get { return m_localUser; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            s_config = configuration;
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void SignOut()
        {
            m_localUser.SignOut();
        }
    }

    /// <summary>
    /// The signed-in user. Authenticate always succeeds with the local test user; Email and the
    /// ID token are given only when the configuration asked for them.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public const string TestUserName = "LocalTestUser";
        public const string TestEmail = "localtestuser@localhost";

        private readonly PlayGamesPlatform m_platform;
        private bool m_authenticated;

        internal PlayGamesLocalUser(PlayGamesPlatform platform)
        {
            m_platform = platform;
        }

        public string userName
        {
            get { return m_authenticated ? TestUserName : string.Empty; }
        }

        public string Email
        {
            get { return m_authenticated && m_platform.Config.EnableEmail ? TestEmail : string.Empty; }
        }

        public void Authenticate(Action<bool, string> callback)
        {
            m_authenticated = true;
            if (PlayGamesPlatform.DebugLogEnabled)
            {
                Debug.Log("PlayGames: signed in as " + TestUserName);
            }
            callback(true, string.Empty);
        }

        public string GetIdToken()
        {
            // The token is a fixed text made from the test user's name, not the Google-signed JWT
            // that the real plugin returns after sign-in.
            return m_authenticated && m_platform.Config.IsRequestingIdToken ? "local-id-token:" + TestUserName : string.Empty;
        }

        internal void SignOut()
        {
            m_authenticated = false;
        }
    }
}
