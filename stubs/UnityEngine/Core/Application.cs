// Stand-in for UnityEngine.Application, Screen and SystemInfo of a desktop player.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        static string s_persistent;

        /// <summary>$SOLTADOR_PERSISTENT if set, else &lt;BaseDirectory&gt;/persistent (created on first use).</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistent == null)
                {
                    string env = Environment.GetEnvironmentVariable("SOLTADOR_PERSISTENT");
                    // Unity builds this path from the user's data folder, the company name and the
                    // product name. This stub uses an environment variable or a folder beside the
                    // program instead.
                    s_persistent = string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "persistent") : env;
                    Directory.CreateDirectory(s_persistent);
                }
                return s_persistent;
            }
        }

        /// <summary>&lt;BaseDirectory&gt;/StreamingAssets (src/StreamingAssets copied to the output).</summary>
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        /// <summary>
        /// On a desktop player, Unity returns the game's data folder beside the executable. This
        /// stub returns the program's base directory itself.
        /// </summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static string temporaryCachePath
        {
            get
            {
                string p = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static string productName { get { return "SoltaDor"; } }
        public static string version { get { return "1.0"; } }
        /// <summary>
        /// Always reports a local network, unlike Unity, which reports the device's current
        /// connection, including NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }

        /// <summary>Sends OnApplicationQuit and sets EngineLoop.QuitRequested; the host ends the program.</summary>
        public static void Quit()
        {
            if (EngineLoop.QuitRequested) return;
            EngineLoop.SendApplicationMessage("OnApplicationQuit", false);
            EngineLoop.QuitRequested = true;
        }

        /// <summary>No browser here: the address is only logged.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Starts at a fixed 1280 by 720 and changes only through SetResolution, with dpi fixed at
        /// 96, unlike Unity, which reports the real window and display.
        /// </summary>
        static int s_width = 1280;
        static int s_height = 720;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static Rect safeArea { get { return new Rect(0f, 0f, s_width, s_height); } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        static string s_deviceId;

        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }

        /// <summary>A random id kept in the persistent folder, so it is stable for that folder.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_deviceId == null)
                {
                    string file = Path.Combine(Application.persistentDataPath, "device_id");
                    if (File.Exists(file)) s_deviceId = File.ReadAllText(file).Trim();
                    if (string.IsNullOrEmpty(s_deviceId))
                    {
                        s_deviceId = Guid.NewGuid().ToString("N");
                        File.WriteAllText(file, s_deviceId);
                    }
                }
                return s_deviceId;
            }
        }
    }
}
