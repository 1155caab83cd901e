/*
 * A protobuf-net message that pairs a required EChannel value with optional string content and a
 * required bool, isShortcut. _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChat")]
    public class CSChat : Utils.msg_base {
        public CSChat() {
        }

        private EChannel _channel;
        /// <summary>
        /// The enum is written as its underlying integer, as a varint, under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EChannel channel {
            get { return _channel; }
            set { _channel = value; }
        }

        private string _content;
        /// <summary>
        /// content is optional: when it is null, protobuf-net writes nothing for tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content {
            get { return _content; }
            set { _content = value; }
        }

        private bool _isShortcut;
        /// <summary>
        /// Being required, isShortcut is written under tag 3 even when it is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isShortcut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isShortcut {
            get { return _isShortcut; }
            set { _isShortcut = value; }
        }

        public override int _msgid() { return 1501; }
    }
}
