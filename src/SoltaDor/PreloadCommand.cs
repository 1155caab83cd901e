/*
 * Prepares the game after startup. It makes sure Main carries the loader, scene, sound, connection
 * and Lua components, initialises Lua, then runs a coroutine that loads configs and bundles,
 * creates models and modules, and preloads login assets and scenes. Along the way the loading bar
 * advances from 0.2 to 0.8 to 1. The coroutine ends once the login or role-list panel is open,
 * then hides the loading screen. m_isInited keeps models, modules and persistent pools from being
 * created again when Execute runs a second time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 预加载
    /// </summary>
    public class PreloadCommand
    {
        /// <summary>
        /// Set after the first pass of WaitForLoaded; later runs skip InitModels, InitModules and
        /// the other one-time setup.
        /// </summary>
        private static bool m_isInited = false;
        
        /// <summary>
        /// 初始化脚本
        /// </summary>
        private static void InitScript()
        {
            #region lua init
            AssetLoaderEx.LoadConf();
            GameObject main = Main.Instance.gameObject;
            // Each component is added only when missing, so calling Execute again does not stack
            // duplicates on Main.
            if (main.GetComponent<AssetLoader>() == null)
            {
                main.AddComponent<AssetLoader>();
            }
            if (main.GetComponent<SceneMgr>() == null)
            {
                main.AddComponent<SceneMgr>();
            }
            if (main.GetComponent<SoundManager>() == null)
            {
                main.AddComponent<SoundManager>();
            }
            if (main.GetComponent<ConnectAPI>() == null)
            {
                main.AddComponent<ConnectAPI>();
            }
            if (main.GetComponent<LuaMgr>() == null)
            {
                main.AddComponent<LuaMgr>();
            }
            ConnectAPI.enableCrypto = true;
            #endregion
        }

        public static void Execute()
	    {
            GameLog.Sytabex.Debug("Preload.");

            InitScript();
            LuaMgr.Init();
            ApplicationMgr.Get().StartCoroutine(WaitForLoaded());
        }

	    private static IEnumerator WaitForLoaded()
        {
		    SceneLoading.LoadNewLoading();
            SceneLoading.Instance.Show(true, 0.2f);

            // Yielding one frame lets the loading screen render before config loading starts.
            yield return null;

            ConfigFactory.LoadAsync();

            // Waits only when BeginProgress returns true, then polls each frame until progress
            // reaches 1.
            if (AssetLoader.BeginProgress())
            {
                yield return new WaitWhile(() => { return AssetLoader.CurrentProgress() < 1f; });
            }

            GlobalParamConfig.Init(); 
            Singleton<MapInfos>.Instance.LoadFromBundle();
            PreloadAllActFile();

            Singleton<PanelManager>.Instance.Init();
            Singleton<GuideManager>.Instance.Init();
            if (!m_isInited)
            {
                InitModels();
                InitModules();
                Singleton<SysMsgManager>.Instance.Init();
                GameObjectLoader.Init();
                ABObject.SetPersistent(true);
            }

            // Set outside the if, so it stays true after the first pass.
            m_isInited = true;
            SceneModule.Instance.PlayBgm(GlobalParamConfig.startGameMusic, GlobalParamConfig.startGameMusicVolume);
            CanvasStageHelper.Instance.Init();
            PreloadAI();

            SceneLoading.Instance.Show(true, 0.8f);
            if (AssetLoader.BeginProgress())
            {
                yield return new WaitWhile(() => { return AssetLoader.CurrentProgress() < 1f; });
            }

            Singleton<PanelManager>.Instance.Preload<LoginPanel>();
            Singleton<PanelManager>.Instance.Preload<RoleListPanel>();

            // Both UI scenes load in sequence, each one awaited before the next starts.
            yield return SceneModule.Instance.LoadUIScene(GlobalParamConfig.loginSceneName);
            yield return SceneModule.Instance.LoadUIScene(GlobalParamConfig.createRoleSceneName);
            SceneLoading.Instance.Show(true, 1f);
            if (AssetLoader.BeginProgress())
            {
                yield return new WaitWhile(() => { return AssetLoader.CurrentProgress() < 1f; });
            }

            // After this broadcast the coroutine blocks until LoginPanel or RoleListPanel is open,
            // so the loading screen stays up until one of them appears.
            Messenger.Broadcast(MsgID.MsgID_GAME_FINISH_PRELOAD);

            // 等待界面加载完毕.
            yield return new WaitUntil(() => Singleton<PanelManager>.Instance.IsPanelOpen<LoginPanel>() || Singleton<PanelManager>.Instance.IsPanelOpen<RoleListPanel>());

            SceneLoading.Instance.Show(false, 1f);
	    }

        /// <summary>
        /// 初始化数据模型
        /// </summary>
        private static void InitModels()
        {
            GameLoop gameLoop = Singleton<GameLoop>.Instance;
            foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
            {
                // Only direct subclasses of BaseModel are created; a type deriving from one of
                // those subclasses is skipped.
                if (type.BaseType == typeof(BaseModel))
                {
                    BaseModel model = Activator.CreateInstance(type) as BaseModel;
                    model.Init();
                    gameLoop.AddModel(model);
                }
            }
        }

        /// <summary>
        /// 初始化模块
        /// </summary>
        private static void InitModules() 
        {
            // These three battle modules are created and added to GameLoop first. The assembly
            // scan below then skips them and SceneBaseModule, so each module is created once.
            List<Type> allComponents = new List<Type>();
            allComponents.Add(typeof(SimulateFrameModule));
            allComponents.Add(typeof(BattleLogicModule));
            allComponents.Add(typeof(BattlePresentModule));

            foreach (var type in allComponents)
            {
                CreateModule(type);
            }

            foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
            {
                if (type== typeof(SceneBaseModule) || allComponents.Contains(type)) continue;
                // IsSubclassOf also matches indirect descendants, unlike the BaseType test in
                // InitModels.
                if (type.IsSubclassOf(typeof(BaseModule)))
                {
                    CreateModule(type);
                }
            }
        }

        private static void CreateModule(Type t)
        {
            BaseModule module = Activator.CreateInstance(t) as BaseModule;
            module.Init();
            Singleton<GameLoop>.Instance.AddModule(module);
        }

        /// <summary>
        /// 预加载act.bundle下所有的资源
        /// </summary>
        private static void PreloadAllActFile()
        {
            AssetLoader.LoadAllAssetAsync("act.bundle", true);
        }

        private static void PreloadAI()
        {
            string poolName = "Enemy";
            string bundleName = "ai.bundle";
            // Preloads ai.bundle into the persistent pool named Enemy.
            GameObjectLoader.PreloadPersistentPools(bundleName, poolName, 100);
        }

    }
}
