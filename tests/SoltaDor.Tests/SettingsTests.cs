/*
 * UI-driven tests on the shared Game.Instance. They click UI paths by name and poll with Until,
 * then check the result in code-side state: PlayerPrefs, Localization, SysMsgManager,
 * GameCenterModule and QualityUtils. OpenSettings and PickLanguage hold the click order the window
 * needs. State carries over between tests, so each test that changes the language sets zhCN again
 * before it ends.
 */
using UniCore;
using UnityEngine;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>The settings window from the town: language, music and sound, graphics quality.</summary>
    public class SettingsTests
    {
        static void OpenSettings(Game g)
        {
            g.EnterTown();
            // Clicks the head icon only when the window isn't already shown, so calling this again
            // while it is open adds no click.
            if (!g.Visible("GameSet")) g.Click("MainTown/Head/Icon");
            g.Until(() => g.Visible("GameSet/Menu/Language"), "the settings");
        }

        static void PickLanguage(Game g, string lan)
        {
            g.Click("GameSet/Menu/Language");
            g.Click("GameSet/Set/Language/" + lan);
            // The confirm dialog appears only after the choice, so the test must wait for it
            // before clicking confirm.
            g.Until(() => g.Visible("Dialog/Box/BtnConfirm"), "the language dialog");
            g.Click("Dialog/Box/BtnConfirm");
            // "zhCN" is the fallback when the "lan" key is absent. So picking zhCN on a fresh
            // profile passes this wait at once.
            g.Until(() => PlayerPrefs.GetString("lan", "zhCN") == lan, "the language " + lan);
        }

        [Fact]
        public void Language_IsKeptAndApplied()
        {
            Game g = Game.Instance;
            OpenSettings(g);
            PickLanguage(g, "enUS");
            Assert.Equal(Locale.enUS, Localization.GetLocale());
            // Texts change after the locale switch, so message 81 is polled until it reads "Login"
            // rather than checked once.
            g.Until(() => SysMsgManager.GetMsg(81) == "Login", "the English texts");
            PickLanguage(g, "zhCN");
            Assert.Equal(Locale.zhCN, Localization.GetLocale());
        }

        static string[] NoticeTitles(Game g)
        {
            g.Click("GameSet/BtnNotice");
            g.Until(() => g.Visible("NoticeDesc/Bg/HasInfo/Scroll/List"), "the notices");
            // The items are gathered while the list is visible. Their titles are read after the
            // close from the components already captured.
            NoticeItem[] items = Host.Find("NoticeDesc/Bg/HasInfo/Scroll/List").GetComponentsInChildren<NoticeItem>();
            g.Click("NoticeDesc/Bg/BtnClose");
            return System.Array.ConvertAll(items, i => i.m_title.text);
        }

        [Fact]
        public void Notices_ShowTheCentersInTheLanguage()
        {
            Game g = Game.Instance;
            // The notices come with the account at login.
            g.ToLoginWindow();
            OpenSettings(g);
            Assert.Equal(new[] { "维护公告" }, NoticeTitles(g));
            PickLanguage(g, "enUS");
            Assert.Equal(new[] { "Maintenance" }, NoticeTitles(g));
            // Restores the default language for the tests that follow.
            PickLanguage(g, "zhCN");
        }

        [Fact]
        public void TraditionalChinese_ShowsTexts()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            OpenSettings(g);
            PickLanguage(g, "zhTW");
            g.Until(() => SysMsgManager.GetMsg(81) == "登入", "the traditional texts");
            Assert.Equal(new[] { "維護公告" }, NoticeTitles(g));
            PickLanguage(g, "zhCN");
        }

        [Fact]
        public void MusicAndSound_SwitchOffAndOn()
        {
            Game g = Game.Instance;
            OpenSettings(g);
            g.Click("GameSet/Menu/Audio");
            g.Toggle("GameSet/Set/Audio/Music/Off");
            g.Toggle("GameSet/Set/Audio/Sound/Off");
            Assert.False(GameCenterModule.Instance.IsMusicOn);
            // IsMusicOn tracks the Music toggle and IsAudioOn tracks the Sound toggle.
            Assert.False(GameCenterModule.Instance.IsAudioOn);
            g.Toggle("GameSet/Set/Audio/Music/On");
            g.Toggle("GameSet/Set/Audio/Sound/On");
            Assert.True(GameCenterModule.Instance.IsMusicOn);
            Assert.True(GameCenterModule.Instance.IsAudioOn);
        }

        [Fact]
        public void Quality_IsKept()
        {
            Game g = Game.Instance;
            OpenSettings(g);
            g.Toggle("GameSet/Quality/Low");
            // The stored quality is an int, so the enum is cast before it is compared.
            Assert.Equal((int)QualityUtils.QualityLevel.Low, QualityUtils.Get().GetQuality().quality);
            g.Toggle("GameSet/Quality/High");
            Assert.Equal((int)QualityUtils.QualityLevel.High, QualityUtils.Get().GetQuality().quality);
        }
    }
}
