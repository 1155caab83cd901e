using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>The framework (tables, lists, events) as the first commit's own code uses it.</summary>
    public class FrameworkTests
    {
        [Fact]
        public void ConfigFactoryLoadsEveryShippedTableAndLookupsReturnTheRowsWritten()
        {
            ConfigFactory.Load();

            // Load stops at the first table that throws, so every table, the last one too, has rows.
            Type[] tables = typeof(ConfigFactory).Assembly.GetTypes()
                .Where(t => t.Name.StartsWith("Conf") && t.GetMethod("LoadAsset", BindingFlags.Public | BindingFlags.Static) != null)
                .ToArray();
            Assert.True(tables.Length >= 79, "found " + tables.Length + " tables");
            string[] empty = tables.Where(t => ((System.Collections.IList)t.GetField("array").GetValue(null)).Count == 0).Select(t => t.Name).ToArray();
            Assert.Empty(empty);

            // Rows as tests/DataMaker writes them.
            ConfChatEmoji emoji = ConfChatEmoji.Get(2);
            Assert.Equal("#2", emoji.emoCode);
            Assert.Equal("emoji_002", emoji.emoRes);
            Assert.Same(emoji, ConfChatEmoji.Get("emoCode", "#2"));
            Assert.Null(ConfChatEmoji.Get(999));
            ConfMonster goblin = ConfMonster.Get(1);
            Assert.Equal(300, goblin.moveSpeed);
            Assert.Equal("Enemy", goblin.aiAsset);
            Assert.Equal("Monster_Goblin", ConfModel.Get(goblin.modelSn).assetName);
        }

        [Fact]
        public void EmojiListShowsOneFaceARowAndAFaceSendsItsCode()
        {
            ConfigFactory.Load();
            AssetLoaderEx.LoadConf();
            // The emoji page of the chat panel: a UIList whose first child is the ChatFace template.
            GameObject root = new GameObject("Face", typeof(RectTransform));
            UIList list = root.AddComponent<UIList>();
            GameObject templete = new GameObject("Item", typeof(RectTransform));
            templete.transform.SetParent(root.transform, false);
            templete.AddComponent<ChatFace>().m_image = templete.AddComponent<Image>();
            string sent = null;
            MessengerCallback<string> onFace = code => sent = code;
            Messenger<string>.AddListener(2201, onFace);
            try
            {
                list.InitTemplete<ChatFace>();
                list.UpdateData(ConfChatEmoji.array);

                Assert.Equal(ConfChatEmoji.array.Count, list.Count());
                Assert.False(templete.activeSelf);
                List<ChatFace> faces = list.GetAllChild<ChatFace>();
                for (int i = 0; i < faces.Count; i++)
                {
                    Assert.True(faces[i].gameObject.activeSelf);
                    Assert.Equal(i, faces[i].idx);
                    Assert.Equal(ConfChatEmoji.array[i].emoRes, faces[i].m_image.sprite.name);
                }

                faces[1].OnClick();
                Assert.Equal(ConfChatEmoji.array[1].emoCode, sent);

                // Fewer rows: the extra item goes.
                list.UpdateData(ConfChatEmoji.array.Take(1).ToList());
                Assert.Equal(1, list.Count());
            }
            finally
            {
                Messenger<string>.RemoveListener(2201, onFace);
                UnityEngine.Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void ScoreCtrlShowsBroadcastScoresUntilItRemovesItsListener()
        {
            GameObject go = new GameObject("SingleBattlefieldScore", typeof(RectTransform));
            // Kept inactive so that, with the game running, the panel makes no controller of its own.
            go.SetActive(false);
            SingleBattlefieldScorePanel panel = go.AddComponent<SingleBattlefieldScorePanel>();
            panel.txtNum = go.AddComponent<Text>();
            panel.txtNum.text = "0";
            SingleBattlefieldScoreCtrl ctrl = new SingleBattlefieldScoreCtrl();
            ctrl.Panel = panel;
            try
            {
                ctrl.Init();
                Messenger<int>.Broadcast(2300, 7);
                Assert.Equal("7", panel.txtNum.text);

                // The team score of the same id comes with two arguments: not this listener's.
                Messenger<int, int>.Broadcast(2300, 1, 2);
                Assert.Equal("7", panel.txtNum.text);

                ctrl.DeInit();
                Messenger<int>.Broadcast(2300, 9);
                Assert.Equal("7", panel.txtNum.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }
    }
}
