/*
 * Plays login and role handling through the UI the way a player would: typing into and clicking
 * objects by their host paths, then waiting for panels or tips to show. Texts are checked against
 * the game server's own player store. Helpers log an account in as far as the role list, create a
 * role and wait for a given tip. Each test first brings the shared Game to the login window or the
 * town. Tests that change shared state, such as a click listener or the center URL, put it back in
 * finally.
 */
using System.IO;
using System.Net.Sockets;
using msg;
using UnityEngine.UI;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>Logging in, the role list, role creation, entering the town and coming back.</summary>
    public class LoginTests
    {
        /// <summary>
        /// Reads the UI Text on the object at a host path. There is no fallback, so a missing
        /// object or component fails the caller.
        /// </summary>
        static string Text(string path)
        {
            return Host.Find(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Either role-list view counts as arrival. An account with roles lands on the info view,
        /// and one without lands straight on creation.
        /// </summary>
        static void LogIn(Game g, string account)
        {
            g.ToLoginWindow();
            g.Type("Login/Local/Account", account);
            g.Click("Login/Local/BtnLogin");
            g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin") || g.Visible("RoleList/Root/Create/BtnCreate"), "the role list");
        }

        /// <summary>
        /// Only types and clicks; the caller waits for whatever the server or the name check
        /// answers.
        /// </summary>
        static void Create(Game g, string name)
        {
            g.Type("RoleList/Root/Create/Name", name);
            g.Click("RoleList/Root/Create/BtnCreate");
        }

        static void UntilTip(Game g, string tip)
        {
            // The tip's text must match exactly, so a tip showing other words keeps the wait
            // going.
            g.Until(() => g.Visible("Tips/Tip/Text") && Text("Tips/Tip/Text") == tip, "the tip " + tip);
        }

        [Fact]
        public void LogIn_WithName_ShowsTheAccountsRoles()
        {
            Game g = Game.Instance;
            g.EnterTown();
            LogIn(g, Game.TestAccount);
            Assert.Equal(Game.TestRole, Text("RoleList/Root/Info/RoleName"));
            int level;
            // The expected level is read from the server's record under Players.Lock, so the check
            // does not depend on how far the role has levelled.
            lock (g.Server.Players.Lock) level = g.Server.Players.GetOrCreateAccount(Game.TestAccount).Roles[0].Level;
            // The role list shows the level as Lv. followed by the number, for example Lv.12 for
            // level 12.
            Assert.Equal("Lv." + level, Text("RoleList/Root/Info/RoleLv"));
        }

        [Fact]
        public void LoginWindowsLanguageIsPickedFromItsDropdown()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            g.Until(() => Text("Login/Local/BtnLogin/Text") == "登录", "the login window in Chinese");
            // Option 2 of the dropdown turns the button text to English and option 0 turns it
            // back. Pick's result must be null, and the texts are then waited for because the
            // change shows on a later frame.
            Assert.Null(Host.Pick("Login/Language", 2));
            g.Until(() => Text("Login/Local/BtnLogin/Text") == "Login", "the login window in English");
            Assert.Null(Host.Pick("Login/Language", 0));
            g.Until(() => Text("Login/Local/BtnLogin/Text") == "登录", "the login window in Chinese again");
        }

        [Fact]
        public void AHandlerThatThrowsIsLoggedAndPlayGoesOn()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            Button login = Host.Find("Login/Local/BtnLogin").GetComponent<Button>();
            UnityEngine.Events.UnityAction fault = () => throw new System.InvalidOperationException("a faulty listener");
            login.onClick.AddListener(fault);
            try
            {
                // The login's own listener runs first; the fault after it is logged, as Unity's event system does.
                g.Type("Login/Local/Account", Game.TestAccount);
                g.Click("Login/Local/BtnLogin");
                // Reaching the role list shows that the throwing listener neither stopped the
                // login nor broke later frames.
                g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin"), "the role list");
            }
            finally
            {
                // Removed in finally so the shared login button does not throw in later tests.
                login.onClick.RemoveListener(fault);
            }
        }

        [Fact]
        public void LogIn_EmptyName_SendsNothing()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            g.Type("Login/Local/Account", "");
            g.Click("Login/Local/BtnLogin");
            // When nothing should happen there is no condition to wait for, so a fixed 60 frames
            // are given for any answer to arrive before checking that the login window stayed.
            Host.Frames(60);
            Assert.True(g.Visible("Login/Local/BtnLogin"));
            Assert.False(g.Visible("RoleList"));
        }

        [Fact]
        public void CreateRole_EntersTheTownWithItsNameAndLevel()
        {
            Game g = Game.Instance;
            LogIn(g, "newcomer");
            // Create types into the creation view, so this account must land there from LogIn, as
            // an account without roles does.
            Create(g, "Newcomer");
            g.Until(() => g.Visible("MainTown/Head/Name"), "the town");
            Assert.Equal("Newcomer", Text("MainTown/Head/Name"));
            // A new role shows level 1 in the town's head.
            Assert.Equal("1", Text("MainTown/Head/Level"));
            Assert.True(g.Visible("Chat"));
        }

        [Fact]
        public void CreateRole_RefusedNames_ShowTheCodesMessages()
        {
            Game g = Game.Instance;
            // Entering the town first makes sure the test role exists on the server, so its name
            // is taken when the account second tries it.
            g.EnterTown();
            LogIn(g, "second");
            // A name another role holds: the center answers EC_HTTP_ROLE_EXIST.
            Create(g, Game.TestRole);
            UntilTip(g, SysMsgManager.GetMsg(12001));
            // A sensitive word: RoleNameHelper refuses it before any request.
            Create(g, "x" + ConfSensitiveWord.array[0].word);
            UntilTip(g, SysMsgManager.GetMsg((int)EErrorCode.EC_NAME_CENSORED));
            // After both refusals the creation view stays open.
            Assert.True(g.Visible("RoleList/Root/Create/BtnCreate"));
        }

        [Fact]
        public void SwitchRole_LogsOutAndBackIn()
        {
            Game g = Game.Instance;
            g.EnterTown();
            g.Click("MainTown/Head/Icon");
            g.Until(() => g.Visible("GameSet/BtnSwitchRole"), "the settings");
            g.Click("GameSet/BtnSwitchRole");
            // ReLogin clears the game and logs the account in again by itself.
            g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin"), "the role list");
            Assert.Equal(Game.TestRole, Text("RoleList/Root/Info/RoleName"));
            g.Click("RoleList/Root/Info/BtnLogin");
            g.Until(() => g.Visible("MainTown/Head/Name"), "the town");
            Assert.Equal(Game.TestRole, Text("MainTown/Head/Name"));
        }

        [Fact]
        public void CenterUnreachable_ShowsLoginFailed()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            string url = PlatformModel.Instance.CenterURL;
            TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            // Starting a listener on port 0 lets the OS pick a free port. Stopping it at once
            // leaves a loopback port with nothing listening, so the login's request is refused
            // rather than answered.
            PlatformModel.Instance.CenterURL = "http://127.0.0.1:" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            try
            {
                g.Type("Login/Local/Account", Game.TestAccount);
                g.Click("Login/Local/BtnLogin");
                // The tip with message 14003 shows, and the login button stays enabled so the
                // player can try again.
                UntilTip(g, SysMsgManager.GetMsg(14003));
                Assert.True(Host.Find("Login/Local/BtnLogin").GetComponent<Button>().enabled);
            }
            finally
            {
                // The center URL lives on a shared singleton, so it is put back for the tests that
                // follow.
                PlatformModel.Instance.CenterURL = url;
            }
        }

        [Fact]
        public void ServerClosesTheSession_TheGameLogsInAgain()
        {
            Game g = Game.Instance;
            g.EnterTown();
            // The id of the role now in the town, which is sent again on the second link.
            long id = PlayerModel.Instance.humanInfo.id;
            // The same role logs in on a second link: the server closes the game's session.
            using (TcpClient other = new TcpClient("127.0.0.1", g.GamePort))
            {
                BinaryWriter w = new BinaryWriter(other.GetStream());
                MemoryStream body = new MemoryStream();
                ProtoBuf.Serializer.Serialize(body, new CSLogin { humanId = id });
                // Each frame is a length, the message id and the protobuf body. The length counts
                // the body plus 4, for example 10 for a 6-byte body, and BinaryWriter writes
                // integers little-endian.
                w.Write((int)body.Length + 4);
                w.Write(MsgDef.CSLogin);
                w.Write(body.ToArray());
                // The wait sits inside using, so the second link stays open until the game's own
                // link has dropped.
                g.Until(() => !ConnectAPI.Active(), "the dropped link");
            }
            // What the player does next still goes: switch role, log in, back in the town.
            g.Click("MainTown/Head/Icon");
            g.Until(() => g.Visible("GameSet/BtnSwitchRole"), "the settings");
            g.Click("GameSet/BtnSwitchRole");
            g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin"), "the role list");
            g.Click("RoleList/Root/Info/BtnLogin");
            // Requiring ConnectAPI.Active as well shows the new session is live, not only that the
            // town panel shows.
            g.Until(() => g.Visible("MainTown/Head/Name") && ConnectAPI.Active(), "the town");
        }

        [Fact]
        public void CreateRole_AfterAnAccountWithoutRoles_BackReturnsToTheRoleView()
        {
            Game g = Game.Instance;
            g.EnterTown();
            // An account without roles opens creation straight away, with no role view to go back to.
            LogIn(g, "roleless");
            // The roleless account shows the creation view at once, with no role view before it.
            Assert.True(g.Visible("RoleList/Root/Create/BtnCreate"));
            // An account with a role: creation opened from its role view goes back to it.
            LogIn(g, Game.TestAccount);
            g.Click("RoleList/Root/Info/BtnCreateRole");
            g.Until(() => g.Visible("RoleList/Root/Create/BtnCreate"), "role creation");
            g.Click("RoleList/Root/Create/BtnBack");
            g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin"), "the role view");
        }
    }
}
