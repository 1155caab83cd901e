/*
 * Returns the game to a fresh login. It kills all tweens and scheduled work, broadcasts platform
 * logout, and drops panels, pooled objects, bundles, animations and loaded assets. It then resets
 * GameLoop and reloads the loading screen before broadcasting close-movie.
 */
using System;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 重新登录
    /// </summary>
    public class ReLoginCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("Game ReLogin.");

            DG.Tweening.DOTween.Clear(true);
            ApplicationMgr.Get().ClearSchedule();
            Messenger.Broadcast(MsgID.MsgID_PLATFORM_LOGOUT);
            ClearRes();
            Singleton<GameLoop>.Instance.Reset();
            SceneLoading.LoadNewLoading();
            Messenger.Broadcast(MsgID.MsgID_CLOSE_MOVIE);
        }

        private static  void ClearRes()
        {
            Singleton<PanelManager>.Instance.Clear(true, true);
            CanvasStageHelper.Instance.ClearAll();
            // Passes false here, where EnterSceneCommand's cleanup passes true.
            GameObjectLoader.ClearAll(false);
            ABObject.ClearAll();
            AnimationLoader.ClearAll();
            AssetLoader.Clearup();
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

    }
}
