/*
 * Exercises three outside libraries through the game's own types. A NodeCanvas action walks a
 * monster to a point. XLua bridge fields send a controller's constructor and OnPanelShow into Lua.
 * A background panel's tween is driven by stepping the engine loop by hand. Game.Instance and
 * static fields are shared by every test, so each test builds its own objects and undoes them in
 * finally: it destroys GameObjects, clears the static bridge fields and sets the running stage
 * back.
 */
using System.Reflection;
using NodeCanvas;
using NodeCanvas.Framework;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>The outside libraries (NodeCanvas, XLua, DOTween) as the game's own code uses them.</summary>
    public class LibraryTests
    {
        [Fact]
        public void MoveToTargetPositionWalksAMonsterThereAndSucceeds()
        {
            // A stage needs the game's modules (battle, scene), made by the game's start.
            Game game = Game.Instance;
            // The intro movie may or may not show first. Waiting for either it or the battle
            // module, then clicking it only if it is visible, covers both kinds of start.
            game.Until(() => game.Visible("imgMovie") || BattleLogicModule.Instance != null, "the intro movie");
            if (game.Visible("imgMovie"))
            {
                game.Click("imgMovie");
            }
            game.Until(() => SceneModule.Instance != null && BattleLogicModule.Instance != null, "the game's modules");
            // The running stage is kept before the new stage's Init and set back in finally, so
            // later tests see the same StageObject.Instance whatever Init does to it.
            StageObject running = StageObject.Instance;
            StageObject stage = new StageObject();
            stage.Init(ConfMap.Get(2), 0);
            // A monster made as RepModeLogic makes one, with the AI owner MonsterObject.LoadAI binds.
            MonsterObject monster = new MonsterObject();
            monster.Init(new object[] { ConfMonster.Get(1), 1, null });
            monster.TeamBundleId = 2;
            // The monster starts at the origin, 600 units from the target along x.
            monster.transform.Position = new Vector3(0f, 0f, 0f);
            monster.EnterStage();
            GameObject goAI = new GameObject("Monster-AI");
            AIOwner owner = goAI.AddComponent<AIOwner>();
            owner.m_unitObj = monster;
            owner.setAI(1);
            try
            {
                MnVector3 target = new Vector3(600f, 0f, 0f);
                // m_keepDistance 50 lets the action succeed once the monster is within 50 of the
                // target, which is why the check after the loop allows any position less than 50
                // away.
                MoveToTargetPosition move = new MoveToTargetPosition { m_target = new BBParameter<MnVector3> { value = target }, m_keepDistance = 50f };

                // The first call starts the walk and reports Running. Success can only come on a
                // later call, once the distance is short enough.
                Status status = move.ExecuteAction(owner, owner.blackboard);
                Assert.Equal(Status.Running, status);
                Assert.True(monster.IsMoving);
                int ticks = 0;
                // ticks++ < 300 caps the loop at 300 updates of 33 each. A monster that never
                // arrives leaves status at Running and fails the Success assert instead of hanging
                // the run.
                while (status == Status.Running && ticks++ < 300)
                {
                    monster.Update(33);
                    status = move.ExecuteAction(owner, owner.blackboard);
                }

                Assert.Equal(Status.Success, status);
                Assert.True((double)(monster.transform.Position - target).magnitude < 50d, "monster at " + (Vector3)monster.transform.Position);
                Assert.False(monster.IsMoving);
                // Started again within the keep distance, it succeeds at once.
                Assert.Equal(Status.Success, new MoveToTargetPosition { m_target = new BBParameter<MnVector3> { value = target }, m_keepDistance = 50f }.ExecuteAction(owner, owner.blackboard));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(goAI);
                stage.DeInit(false);
                StageObject.Instance = running;
            }
        }

        [Fact]
        public void HotfixBridgesOfACtrlCallLuaWithTheirArguments()
        {
            // The bridge fields are private statics found by their exact names. GetField gives
            // null for a name that does not match, and SetValue below would then throw.
            const BindingFlags Hotfix = BindingFlags.NonPublic | BindingFlags.Static;
            FieldInfo ctorFix = typeof(FightValUpCtrl).GetField("_c__Hotfix0_ctor", Hotfix);
            FieldInfo showFix = typeof(FightValUpCtrl).GetField("__Hotfix0_OnPanelShow", Hotfix);
            LuaEnv env = new LuaEnv();
            try
            {
                // Each Lua function stores its arguments in globals and adds one to calls, so the
                // asserts can see who ran and with what.
                env.DoString("calls = 0 " +
                             "function ctor(self) made = self; calls = calls + 1 end " +
                             "function show(self, data) shown = self; shownData = data; calls = calls + 1 end");
                ctorFix.SetValue(null, env.Global.Get<DelegateBridge>("ctor"));
                showFix.SetValue(null, env.Global.Get<DelegateBridge>("show"));

                FightValUpCtrl ctrl = new FightValUpCtrl();
                int[] values = { 100, 250 };
                // Lua's function runs instead of the C# body (which, without a panel, would throw).
                ctrl.OnPanelShow(values);

                Assert.Same(ctrl, env.Global.Get<object>("made"));
                Assert.Same(ctrl, env.Global.Get<object>("shown"));
                Assert.Same(values, env.Global.Get<object>("shownData"));
                // A count of 2 means ctor ran for the new ctrl and show ran for OnPanelShow, once
                // each.
                Assert.Equal(2L, env.Global.Get<long>("calls"));
            }
            finally
            {
                // The bridges are cleared before the LuaEnv is disposed. This leaves no static
                // field holding a delegate into a closed environment, and later code runs the C#
                // bodies again.
                ctorFix.SetValue(null, null);
                showFix.SetValue(null, null);
                env.Dispose();
            }
        }

        [Fact]
        public void BackgroundTweenEndsAndDisablesItsScript()
        {
            GameObject go = new GameObject("Bg", typeof(RectTransform));
            // A 1920×2160 sprite gives a height to width ratio of 1.125, which the endY formula
            // uses as 2160 / 1920.
            go.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(1920, 2160), new Rect(0f, 0f, 1920f, 2160f), new Vector2(0.5f, 0.5f));
            SetBgPanel bg = go.AddComponent<SetBgPanel>();
            try
            {
                // Scaled to 1080 / (height / width) wide; the image then slides up by its overflow
                // plus 540 over 90 s.
                float width = 1080f / ((float)Screen.height / Screen.width);
                // Example: on a 1920×1080 screen, width is 1080 / 0.5625 = 1920, so endY = 1920 ×
                // 1.125 − 1080 + 540 = 1620.
                float endY = width * 2160f / 1920f - 1080f + 540f;
                RunSeconds(45f);
                Assert.True(bg.enabled);
                // At 45 s, half of 90, the tween is about halfway, so y must lie within 45–55 % of
                // endY (729 to 891 in the example).
                Assert.InRange(go.transform.localPosition.y, endY * 0.45f, endY * 0.55f);

                // Another 46 s makes 91 s in all, past the tween's end. By then the script has
                // disabled itself and y rests at endY to two decimals.
                RunSeconds(46f);
                Assert.False(bg.enabled);
                Assert.Equal(endY, go.transform.localPosition.y, 2);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        /// <summary>
        /// Steps the engine one fixed frame at a time until the summed FixedDelta reaches seconds.
        /// With a FixedDelta of 0.02, 45 s is 2250 frames.
        /// </summary>
        static void RunSeconds(float seconds)
        {
            for (float t = 0f; t < seconds; t += EngineLoop.FixedDelta)
            {
                EngineLoop.RunFrame();
            }
        }
    }
}
