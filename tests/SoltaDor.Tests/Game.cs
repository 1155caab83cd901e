extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Xunit.Abstractions;

// One game and one pair of stand-in servers per test run: the game keeps static state, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("SoltaDor.Tests.AreaOrder", "SoltaDor.Tests")]

namespace SoltaDor.Tests
{
    /// <summary>
    /// The test role grows as the areas run (the town's errand levels it up), so the areas run in
    /// one fixed order: those that expect a new role first.</summary>
    public class AreaOrder : ITestCollectionOrderer
    {
        static readonly string[] Order = { "Protocol", "Framework", "Library", "Component", "Start", "Login", "Settings",
            "Gear", "Horse", "Challenge", "Lottery", "ChatMail", "Team", "Battle", "Town" };

        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => Array.FindIndex(Order, area => c.DisplayName.EndsWith("." + area + "Tests")));
        }
    }

    /// <summary>
    /// The game started the way examples/Player starts it (Host.BuildFirstScene, then frames),
    /// against the stand-in servers running in-process on free loopback ports.
    /// </summary>
    public sealed class Game
    {
        static Game s_instance;
        public static Game Instance { get { return s_instance ?? (s_instance = new Game()); } }

        public readonly server::GameServer.Server Server;
        public readonly int GamePort;

        Game()
        {
            string persistent = Path.Combine(Path.GetTempPath(), "soltador-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(persistent);
            Environment.SetEnvironmentVariable("SOLTADOR_PERSISTENT", persistent);
            int center = FreePort(), game = FreePort();
            Environment.SetEnvironmentVariable("SOLTADOR_CENTER_URL", "http://127.0.0.1:" + center + "/");
            GamePort = game;
            Server = server::GameServer.Server.Start(center, game);
            Host.FrameSleepMs = 1;
            Host.BuildFirstScene();
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Runs frames until the condition holds; fails the test after maxFrames.</summary>
        public void Until(Func<bool> condition, string what, int maxFrames = 3000)
        {
            Assert.True(Host.FramesUntil(condition, maxFrames), "timed out waiting for " + what + "\n" + Host.Describe());
        }

        public bool Visible(string panel)
        {
            return Host.Find(panel) != null;
        }

        public void Click(string path)
        {
            Assert.Null(Host.Click(path));
        }

        public void Type(string path, string text)
        {
            Assert.Null(Host.Type(path, text));
        }

        public void Toggle(string path)
        {
            Assert.Null(Host.Toggle(path));
        }

        /// <summary>The account and role that EnterTown uses.</summary>
        public const string TestAccount = "tester";
        public const string TestRole = "Tester";

        /// <summary>
        /// From any state to the login window: taps the intro movie, waits through loading, goes
        /// back from the role list, or logs out from the town through the settings window.</summary>
        public void ToLoginWindow()
        {
            int frames = 0;
            Until(() =>
            {
                if (Visible("Login/Local/BtnLogin")) return true;
                if (Visible("imgMovie")) Host.Click("imgMovie");
                else if (Visible("GameSet/BtnExit")) Host.Click("GameSet/BtnExit");
                else if (Visible("MainTown/Head/Icon")) Host.Click("MainTown/Head/Icon");
                else if (Visible("RoleList/Root/BtnReturn")) Host.Click("RoleList/Root/BtnReturn");
                // Anywhere else (a dungeon, a window left open): the settings window's exit.
                else if (++frames % 300 == 0) PanelManager.Instance.Open<GameSetPanel>();
                return false;
            }, "the login window");
        }

        /// <summary>
        /// From any state into the town: logs in with the test account (or that one), creates the
        /// role when the account has none, enters the game and waits for the town HUD.</summary>
        public void EnterTown(string account = TestAccount, string role = TestRole)
        {
            if (Visible("MainTown/Head/Name")) return;
            ToLoginWindow();
            Type("Login/Local/Account", account);
            Click("Login/Local/BtnLogin");
            Until(() => Visible("RoleList/Root/Info/BtnLogin") || Visible("RoleList/Root/Create/BtnCreate"), "the role list");
            if (Visible("RoleList/Root/Create/BtnCreate"))
            {
                // Creation sends the server picked from the list, which comes a few frames later.
                Until(() => Host.Find("RoleList/Root/Create/Server").GetComponent<UnityEngine.UI.Dropdown>().options.Count > 0, "the server list");
                Type("RoleList/Root/Create/Name", role);
                Click("RoleList/Root/Create/BtnCreate");
            }
            else
            {
                Click("RoleList/Root/Info/BtnLogin");
            }
            Until(() => Visible("MainTown/Head/Name"), "the town");
        }
    }
}
