/*
 * Tears down the current scene before another loads. It hides the wait popup, sets the asset hold
 * flags, and stops or leaves the active map's modules. It then resets panels, sound, background
 * music and acts, and finally frees caches and runs Lua and .NET garbage collection.
 */
using System;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 退场景
    /// </summary>
    public class LeaveSceneCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("Leave Scene.");

            PopupManager.ShowWait(false, string.Empty);
            // The hold flags go on here and are switched off again by EnterSceneCommand's cleanup,
            // so bundle and animation assets are held across the scene change.
            ABObject.SetHoldFlag(true);
            AnimationLoader.SetHoldFlag(true);

            //离开旧场景
            if (SceneModule.Instance != null)
            {
                if (SceneModule.Instance.IsInRepMap)
                {
                    // The battle modules stop in the same order FightStartCommand starts them,
                    // before rep and public-scene data are cleared.
                    SimulateFrameModule.Instance.Stop();
                    BattleFrameModule.Instance.Stop();
                    BattleLogicModule.Instance.Stop();
                    BattlePresentModule.Instance.Stop();

                    RepModel.Instance.Clear();
                    RepModule.Instance.Clear();
                    PublicSceneModel.Instance.Clear();
                }
                else if (SceneModule.Instance.IsInMainTownMap)
                {
                    MainTownModule.Instance.Leave();
                }
                else if (SceneModule.Instance.IsInPublicScene)
                {
                    PublicSceneModule.Instance.Leave();
                }
            }

            Singleton<PanelManager>.Instance.ShowAllCanvas();
            Singleton<PanelManager>.Instance.Clear(true, false);
            Singleton<PanelManager>.Instance.ShowDesktop(true);

            if (SoundManager.Get() != null)
            {
                SoundManager.Get().Clear();
            }
            if (SceneModule.Instance != null)
            {
                SceneModule.Instance.StopBgm();
            }
            Singleton<ActMgr>.Instance.ClearAllAct();

            AssetCache.ClearAllCaches(false);
            Resources.UnloadUnusedAssets();
            LuaMgr.FullGc();
            GC.Collect();
        }
    }
}
