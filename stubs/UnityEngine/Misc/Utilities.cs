// Stand-in for small Unity utilities: Profiler (no-op samples) and Social (no sign-in service: authentication fails); ColorUtility is in Core.
using System;

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static void BeginSample(string name)
        {
        }

        public static void EndSample()
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool, string> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    /// <summary>The active social platform; a sign-in library may set its own as Active.</summary>
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool, string> callback)
            {
                callback(false, "no social platform");
            }
        }

        private class LocalPlatform : ISocialPlatform
        {
            private readonly LocalUser m_user = new LocalUser();
            public ILocalUser localUser { get { return m_user; } }
        }

        private static ISocialPlatform s_active;

        public static ISocialPlatform Active
        {
            get { return s_active ?? (s_active = new LocalPlatform()); }
            set { s_active = value; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }
    }
}

// Namespaces the game names only in `using` lines; each needs one type to exist.
namespace UnityEngine.Networking { internal static class NamespacePlaceholder { } }   // `using` only (HttpManager, SceneModule, RoleListCtrl)
namespace UnityEngine.Playables { internal static class NamespacePlaceholder { } }    // `using` only (PlayerHorse)
namespace UnityEngine.PlayerLoop { internal static class NamespacePlaceholder { } }   // `using` only (HorseCtrl)
namespace UnityEngine.Audio { internal static class NamespacePlaceholder { } }        // `using` only (XLua/DelegateBridge.Imp243-280)
namespace UnityEngine.Animations { internal static class NamespacePlaceholder { } }   // `using` only (HorseCtrl)
