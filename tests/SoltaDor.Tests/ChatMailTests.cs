using System.Linq;
using Xunit;

namespace SoltaDor.Tests
{
    public class ChatMailTests
    {
        /// <summary>From the town to the open chat window on the world channel.</summary>
        static void OpenChat()
        {
            Game g = Game.Instance;
            Town.Enter();
            if (!g.Visible("Chat/Main/Down/Input")) g.Click("Chat/Last/BtnOpen");
            g.Until(() => g.Visible("Chat/Main/Down/Input"), "the chat window");
            g.Click("Chat/Main/Pages/World/Btn");
            // The world channel waits out its cooldown after each line.
            g.Until(() => Host.Find("Chat").GetComponent<ChatSystemPanel>().hasBtn, "the world channel cooldown");
        }

        static int Said(string content)
        {
            return ChatModel.Instance.WorldChats.Count(c => c.content == content && c.name == Game.TestRole);
        }

        [Fact]
        public void WorldLineComesBackFromTheServer()
        {
            Game g = Game.Instance;
            OpenChat();
            g.Type("Chat/Main/Down/Input", "hello");
            g.Click("Chat/Main/Down/BtnSend");
            g.Until(() => Said("hello") > 0, "the line back from the server");
            Assert.Equal("hello", Host.Find("Chat/Last/Info").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("", Host.Find("Chat/Main/Down/Input").GetComponent<UnityEngine.UI.InputField>().text);
        }

        [Fact]
        public void EmptyLineIsNotSent()
        {
            Game g = Game.Instance;
            OpenChat();
            int before = ChatModel.Instance.WorldChats.Count;
            g.Type("Chat/Main/Down/Input", "");
            g.Click("Chat/Main/Down/BtnSend");
            Host.Frames(60);
            Assert.Equal(before, ChatModel.Instance.WorldChats.Count);
        }

        [Fact]
        public void SensitiveWordGoesOutMasked()
        {
            Game g = Game.Instance;
            OpenChat();
            g.Type("Chat/Main/Down/Input", "你是坏人");
            g.Click("Chat/Main/Down/BtnSend");
            g.Until(() => Said("你是**") > 0, "the masked line");
            Assert.Equal(0, Said("你是坏人"));
        }
    }
}
