/*
 * Round-trip tests for protobuf-net message classes. Each test builds a message, turns it into
 * bytes with Bytes, and reads it back in one of two ways: through MsgParser.Parse, which picks the
 * class from a message id, or straight through Serializer.Deserialize. The asserts check that
 * nested objects and lists come through, and that an id the parser doesn't list falls back to
 * MsgbaseReader.
 */
using System.IO;
using msg;
using ProtoBuf;
using Xunit;

namespace SoltaDor.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// Serializes through NonGeneric, so the runtime class of m decides the fields written. It
        /// then returns a new stream over a copy of the buffer, positioned at zero, so readers
        /// start at the first byte without a rewind.
        /// </summary>
        static MemoryStream Bytes(Utils.msg_base m)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.NonGeneric.Serialize(ms, m);
            return new MemoryStream(ms.ToArray());
        }

        [Fact]
        public void ReplyWithNestedDataSurvivesBytesAndMsgParser()
        {
            DHuman human = new DHuman { id = 7001, name = "Tester", level = 12, combat = 3400 };
            human.modUnlockSnList.Add(new DModInfo { sn = 3, order = 1 });
            SCInitData sent = new SCInitData { human = human, stageSn = 1, questSn = 0 };

            // The id comes from the sent message, and IsType fails if the parser picked any other
            // class for it.
            SCInitData got = Assert.IsType<SCInitData>(MsgParser.Parse(sent._msgid(), Bytes(sent)));

            Assert.Equal(1102, got._msgid());
            Assert.Equal(1, got.stageSn);
            Assert.Equal("Tester", got.human.name);
            Assert.Equal(7001L, got.human.id);
            Assert.Equal(12, got.human.level);
            Assert.Equal(3, Assert.Single(got.human.modUnlockSnList).sn);
        }

        [Fact]
        public void RequestWithNestedDataSurvivesBytes()
        {
            CSStageMove sent = new CSStageMove { dStageMove = new DStageMove { isStop = true, pos = new DVector2 { x = -150, y = 320 } } };

            CSStageMove got = Serializer.Deserialize<CSStageMove>(Bytes(sent));

            Assert.Equal(1211, got._msgid());
            Assert.True(got.dStageMove.isStop);
            Assert.Equal(-150, got.dStageMove.pos.x);
            Assert.Equal(320, got.dStageMove.pos.y);
        }

        [Fact]
        public void UnlistedIdTakesTheDefaultReader()
        {
            SCInitData sent = new SCInitData { stageSn = 5 };

            // The bytes are a valid SCInitData, but the id is unlisted, so the parser never
            // reaches that class and returns its default reader.
            Assert.IsType<MsgbaseReader>(MsgParser.Parse(424242, Bytes(sent)));
        }
    }
}
