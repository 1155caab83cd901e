/*
 * Drives the running game client through its chat and mail windows by UI path, then checks the
 * results against the client models (ChatModel, TeamModel, MailFriendModel) and, where needed,
 * against the server's own records reached through the server alias. Each test starts from
 * Town.Enter or from OpenChat or OpenMailWindow. Actions go through Game.Click and Game.Type.
 * Every wait for the server is a Game.Until condition, labelled with what it waits for. The
 * recruit test adds a second connection, Peer, as another player, and its finally block dismisses
 * the team and returns to town.
 */
extern alias server;
using System;
using System.Linq;
using msg;
using Utils;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// All tests use the one Game.Instance and its test role, so windows, team membership and mail
    /// state left by one test are what the next one starts from.
    /// </summary>
    public class ChatMailTests
    {
        /// <summary>From the town to the open chat window on the world channel.</summary>
        static void OpenChat()
        {
            Game g = Game.Instance;
            Town.Enter();
            // The open button is clicked only when the input is hidden, so a chat window that is
            // already open is left as it is.
            if (!g.Visible("Chat/Windows/Main/Down/Input")) g.Click("Chat/Last/BtnOpen");
            g.Until(() => g.Visible("Chat/Windows/Main/Down/Input"), "the chat window");
            // The page chosen decides the channel a send goes to, so the world page is selected
            // every time, whatever page was open last.
            g.Click("Chat/Windows/Main/Pages/World/Btn");
            // The world channel waits out its cooldown after each line.
            g.Until(() => Host.Find("Chat").GetComponent<ChatSystemPanel>().hasBtn, "the world channel cooldown");
        }

        /// <summary>
        /// Counts world lines that came back with exactly this content and with the test role as
        /// sender, so the same text from another player doesn't count.
        /// </summary>
        static int Said(string content)
        {
            return ChatModel.Instance.WorldChats.Count(c => c.content == content && c.name == Game.TestRole);
        }

        [Fact]
        public void WorldLineComesBackFromTheServer()
        {
            Game g = Game.Instance;
            OpenChat();
            g.Type("Chat/Windows/Main/Down/Input", "hello");
            g.Click("Chat/Windows/Main/Down/BtnSend");
            // A line counts as sent only when it arrives back in ChatModel from the server, not
            // when the button is pressed.
            g.Until(() => Said("hello") > 0, "the line back from the server");
            // The strip under the closed window's bar shows the newest line, and sending clears
            // the input field.
            Assert.Equal("hello", Host.Find("Chat/Last/Info").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("", Host.Find("Chat/Windows/Main/Down/Input").GetComponent<UnityEngine.UI.InputField>().text);
        }

        [Fact]
        public void EmptyLineIsNotSent()
        {
            Game g = Game.Instance;
            OpenChat();
            // Counted before the send, because an empty input must add no world line at all.
            int before = ChatModel.Instance.WorldChats.Count;
            g.Type("Chat/Windows/Main/Down/Input", "");
            g.Click("Chat/Windows/Main/Down/BtnSend");
            // No reply will come to wait for, so 60 frames are allowed to pass before the counts
            // are compared.
            Host.Frames(60);
            Assert.Equal(before, ChatModel.Instance.WorldChats.Count);
        }

        [Fact]
        public void SensitiveWordGoesOutMasked()
        {
            Game g = Game.Instance;
            OpenChat();
            g.Type("Chat/Windows/Main/Down/Input", "你是坏人");
            g.Click("Chat/Windows/Main/Down/BtnSend");
            // Only the masked form comes back: the phrase's last two characters are replaced by
            // two asterisks, and the original wording isn't recorded for the role.
            g.Until(() => Said("你是**") > 0, "the masked line");
            Assert.Equal(0, Said("你是坏人"));
        }

        /// <summary>From the random dungeon's camp back to the town through the guide's teleport list.</summary>
        static void LeaveCamp()
        {
            Game g = Game.Instance;
            // A scene counts as loaded when the head name shows and the Wait overlay is gone; in
            // the town map nothing more is needed.
            g.Until(() => g.Visible("MainTown/Head/Name") && !g.Visible("Wait"), "the scene");
            if (SceneModule.Instance.IsInMainTownMap) return;
            NPCTownEntity npc = null;
            // The NPC list fills only after the scene loads, so the lookup is retried; npc is
            // assigned inside the predicate.
            g.Until(() => (npc = PublicSceneModule.Instance.NpcList.Values.FirstOrDefault(n => n.CfgNPC.sn == 21)) != null, "the camp's guide");
            // The player is placed on the NPC's position instead of walking there; the three
            // frames let the interaction button appear.
            PublicSceneModule.Instance.Player.SetPosition(npc.NpcPosition, false);
            Host.Frames(3);
            g.Until(() => g.Visible("MainTown/Widgets/Interaction"), "the interaction button");
            g.Click("MainTown/Widgets/Interaction");
            g.Until(() => g.Visible("Transport/List/Item1"), "the teleport list");
            g.Click("Transport/List/Item1");
            // The return counts as done only when both the town map flag is set and the scene has
            // finished loading.
            g.Until(() => SceneModule.Instance.IsInMainTownMap && g.Visible("MainTown/Head/Name") && !g.Visible("Wait"), "the town");
        }

        /// <summary>
        /// Returns null when the object isn't found, so callers can poll a row that doesn't exist
        /// yet without a null reference.
        /// </summary>
        static string Label(string path)
        {
            UnityEngine.GameObject go = Host.Find(path);
            return go != null ? go.GetComponent<UnityEngine.UI.Text>().text : null;
        }

        [Fact]
        public void RecruitLineJoinsTheTeamWhoseLinesGoBothWays()
        {
            Game g = Game.Instance;
            Town.Enter();
            // The role must start without a team, because joining through the recruit line is what
            // this test checks.
            Assert.False(TeamModel.Instance.hasTeam);
            // With the window closed new lines count as unread.
            if (g.Visible("Chat/Windows/Main/BtnClose")) g.Click("Chat/Windows/Main/BtnClose");
            // Peer is a second client connection playing the role named Recruiter, which leads the
            // team and speaks for the other side.
            Peer peer = new Peer("Recruiter");
            try
            {
                peer.Send(new CSTeamCreate { repActSn = 3, teamName = "Raiders", password = "" });
                // The first SCTeamCreate reply is taken, and its teamInfo supplies the ids that
                // the recruit line must carry.
                DTeamInfo team = peer.Wait<SCTeamCreate>(c => true).teamInfo;
                long teamId = team.teamID;
                // As the team window's invite writes it from the team: mark, message, camp scene, random dungeon, team, activity.
                string recruit = "&|15509|2|" + team.randomRepSn + "|" + teamId + "|" + team.repActSn;
                peer.Send(new CSChat { channel = EChannel.ChannelRecruit, content = recruit });
                // The unread label must read exactly "1" while the recruit tip is shown.
                g.Until(() => g.Visible("Chat/Last/TipPoint/Recruit") && Label("Chat/Last/TipPoint/Count") == "1", "the unread recruit line");

                g.Click("Chat/Last/BtnOpen");
                g.Click("Chat/Windows/Main/Pages/Recruit/Btn");
                // Opening the recruit page clears its unread count.
                Assert.Equal(0, ChatModel.Instance.GetTypeCount((int)ChatMsgState.ChannelRecruit));
                // The line's index in RecruitChats is also its list row in the UI path, with Item0
                // first.
                int row = ChatModel.Instance.RecruitChats.FindIndex(c => c.content == recruit);
                string line = "Chat/Windows/Main/Channels/Recruit/List/Item" + row + "/Their/Bg";
                g.Until(() => g.Visible(line), "the recruit line");
                // The raw &-separated content isn't shown as is; it is rendered as readable text
                // with a fixed prefix.
                Assert.StartsWith("随机地下城", Label(line + "/Text"));
                g.Click(line);
                // Success means the client now has a team whose id matches the one the peer
                // created.
                g.Until(() => TeamModel.Instance.hasTeam && TeamModel.Instance.MyTeamInfo.teamID == teamId, "the team joined");

                OpenChat();
                // The team page is selected so that the send goes to the team channel; the peer
                // confirms the line by waiting for an SCChat batch that contains it.
                g.Click("Chat/Windows/Main/Pages/Team/Btn");
                g.Type("Chat/Windows/Main/Down/Input", "hello team");
                g.Click("Chat/Windows/Main/Down/BtnSend");
                peer.Wait<SCChat>(c => c.chats.Any(x => x.type == EChannel.ChannelTeam && x.content == "hello team"));
                peer.Send(new CSChat { channel = EChannel.ChannelTeam, content = "welcome" });
                // The opposite direction: the leader's line must reach TeamChats under the
                // leader's name.
                g.Until(() => ChatModel.Instance.TeamChats.Any(c => c.content == "welcome" && c.name == "Recruiter"), "the leader's team line");
            }
            finally
            {
                // This runs even when an assertion fails: the leader dismisses the team, the
                // client is given time to see that it has no team, and then the peer disconnects.
                peer.Send(new CSTeamDismiss());
                g.Until(() => !TeamModel.Instance.hasTeam, "the team dismissed");
                peer.Close();
                Town.Enter();
                // If joining moved the role into the dungeon camp, LeaveCamp brings it back to the
                // town map for the next test.
                LeaveCamp();
            }
        }

            /// <summary>From the town through the chat window's friend button to the mail window.</summary>
        internal static void OpenMailWindow()
        {
            // The mail window is reached only through the chat window, so this builds on OpenChat.
            Game g = Game.Instance;
            OpenChat();
            g.Click("Chat/Windows/Main/BtnFriend");
            g.Until(() => g.Visible("MailFriend/m_btns1"), "the mail window");
        }

        /// <summary>From the town to the mail list, where the first mail that matches is tapped; its row.</summary>
        static int OpenMail(Predicate<DMail> match, string what)
        {
            Game g = Game.Instance;
            OpenMailWindow();
            // m_btns1 is the tab whose panel, m_mainPanels1, holds the mail list.
            g.Click("MailFriend/m_btns1");
            int row = -1;
            // row is set inside the predicate, and the wait ends only once a mail matches, so
            // callers never get -1.
            g.Until(() => (row = MailFriendModel.Instance.Mails.FindIndex(match)) >= 0, what);
            g.Until(() => g.Visible("MailFriend/m_mainPanels1/m_mailList/Item" + row), "the mail's row");
            g.Click("MailFriend/m_mainPanels1/m_mailList/Item" + row);
            return row;
        }

        [Fact]
        public void MailIsReadAndItsGoldTaken()
        {
            Game g = Game.Instance;
            Town.Enter();
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The mail's id carries the current millisecond, so a rerun can't match an older gift.
            // It is deleted one day (86,400,000 ms) after it is accepted.
            server::msg.DMail gift = new server::msg.DMail { id = "gift-" + now, senderName = "GM", title = "Gift", content = "For you", acceptTimestamp = now, deleteTimestamp = now + 86400000L };
            gift.produces.Add(new server::msg.DProduce { sn = (int)EMoney.Gold, num = 50 });
            var players = g.Server.Players;
            // The mail is added straight to the server's record of the role, under the players
            // lock, instead of being delivered by a message.
            lock (players.Lock) Town.Role().Mails.Add(gift);
            // Gold is read before the mail is opened, so that the claim can be checked as exactly
            // 50 more.
            long gold = CommonUtils.GetMoney(EMoney.Gold);

            int row = OpenMail(m => m.id == gift.id, "the mail in the list");
            g.Until(() => Host.Find("MailFriend/m_mainPanels1/m_mailMain/m_title").GetComponent<UnityEngine.UI.Text>().text == "Gift", "the mail shown");
            // gift is the server's own object, so its read flag changes on it once the client
            // opens the mail.
            g.Until(() => gift.read, "the mail read on the server");

            // m_button claims the attachment. The gold then arrives, the claimed mark shows, and
            // pickup is set on the server's mail.
            g.Click("MailFriend/m_mainPanels1/m_mailMain/m_button");
            g.Until(() => CommonUtils.GetMoney(EMoney.Gold) == gold + 50, "the mail's gold");
            g.Until(() => g.Visible("MailFriend/m_mainPanels1/m_mailMain/m_hasGet"), "the claimed mark");
            Assert.True(gift.pickup);
        }

        [Fact]
        public void AMailShowsOnlyItsOwnClaimState()
        {
            Game g = Game.Instance;
            int row = OpenMail(m => m.mailSn == 1, "the welcome mail");
            g.Until(() => g.Visible("MailFriend/m_mainPanels1/m_mailMain/m_title"), "the mail shown");
            // Claim or claimed, as the mail stands, and the list is not empty.
            bool taken = MailFriendModel.Instance.Mails[row].pickup;
            // Exactly one of the claim button and the claimed text is visible.
            Assert.Equal(!taken, g.Visible("MailFriend/m_mainPanels1/m_mailMain/m_button"));
            Assert.Equal(taken, g.Visible("MailFriend/m_mainPanels1/m_mailMain/m_hasGet/m_hasGetTxt"));
            Assert.False(g.Visible("MailFriend/m_mainPanels1/m_noList") || g.Visible("MailFriend/m_mainPanels1/m_noMail"));
        }

        [Fact]
        public void AMailWithoutAttachmentIsReadWithNothingToTake()
        {
            Game g = Game.Instance;
            // The second Mail row comes without attachment (the stand-in's welcome gift is the first's).
            int row = OpenMail(m => m.mailSn == 2, "the second mail");
            // The expected title comes from ConfMail entry 2, which ties the mail shown to its
            // configured row.
            g.Until(() => Host.Find("MailFriend/m_mainPanels1/m_mailMain/m_title").GetComponent<UnityEngine.UI.Text>().text == ConfMail.Get(2).title, "the mail shown");
            g.Until(() => MailFriendModel.Instance.Mails[row].read, "the mail read");
            // With no attachment, neither the claim button nor the claimed mark is shown.
            Assert.False(g.Visible("MailFriend/m_mainPanels1/m_mailMain/m_button") || g.Visible("MailFriend/m_mainPanels1/m_mailMain/m_hasGet"));
        }

        [Fact]
        public void GmLineComesBackInTheConversation()
        {
            Game g = Game.Instance;
            OpenMailWindow();
            // m_btns0 opens the other tab, and m_gmIcon opens the conversation with the GM.
            g.Click("MailFriend/m_btns0");
            g.Click("MailFriend/m_mainPanels0/m_gmIcon");
            g.Type("MailFriend/m_mainPanels0/m_MainInfo/m_chatInput", "help me");
            g.Click("MailFriend/m_mainPanels0/m_MainInfo/m_chatSend");
            // The line passes only once it comes back into gmchatItem; after that the input must
            // be empty.
            g.Until(() => MailFriendModel.Instance.gmchatItem.Any(c => c.content == "help me"), "the line back from the center");
            Assert.Equal("", Host.Find("MailFriend/m_mainPanels0/m_MainInfo/m_chatInput").GetComponent<UnityEngine.UI.InputField>().text);
        }
    }
}
