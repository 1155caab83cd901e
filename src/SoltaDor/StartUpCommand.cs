/*
 * Starts the app. It checks Firebase dependencies in the background, sets up crash reporting,
 * screen, quality and colours, and adds UpdateManager and ApplicationMgr to Main. It then runs a
 * coroutine on ApplicationMgr that waits two frames, applies the saved language and broadcasts the
 * update-game message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 启动
    /// </summary>
    public class StartUpCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("StartUp.");

            InitFireBase();
            InitBugly();
            InitUnity();
            // Runs before the coroutine starts, so ApplicationMgr is already on Main when
            // ApplicationMgr.Get is called.
            InitScript();
            ApplicationMgr.Get().StartCoroutine(WaitForChangeResolution());
        }

        private static void InitFireBase()
        {
            // The check finishes asynchronously. A dependency status other than Available is only
            // logged as an error, and startup carries on.
            Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
                var dependencyStatus = task.Result;
                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                }
                else
                {
                    UnityEngine.Debug.LogError(System.String.Format(
                      "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                    // Firebase Unity SDK is not safe to use here.
                }
            });
        }

        private static IEnumerator WaitForChangeResolution()
        {
            // Two frames pass before the language is set and the update message goes out.
            yield return null;
            yield return null;

            SetFirstLanguage();
            Messenger.Broadcast(MsgID.MsgID_UPDATE_GAME);
        }

        private static void InitBugly()
        {
            // Debug mode is configured before initialisation, and the exception handler is enabled
            // after it.
            BuglyAgent.ConfigDebugMode(true);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
        }

        private static void InitUnity()
        {
            Screen.sleepTimeout = -1;   //不休眠
            FullScreenMatch.Init();
            QualityUtils.Get().InitGameQuality(false);
            GlobalColorMgr.RevertColor();
        }

        private static void InitScript()
        {
            GameObject main = Main.Instance.gameObject;
            main.AddComponent<UpdateManager>();
            main.AddComponent<ApplicationMgr>();
        }

        private static void SetFirstLanguage()
        {
            // Defaults to zhCN when no language is stored; a stored name not in Locale makes
            // Enum.Parse throw.
            Locale lan = (Locale)Enum.Parse(typeof(Locale), PlayerPrefs.GetString("lan", Locale.zhCN.ToString()));
            Localization.SetLocale(lan);
        }
    }
}
