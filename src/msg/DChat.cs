/*
 * Data record holding two optional strings (content, name), a required long id, a bool isShortcut,
 * a long time and an optional EChannel type, at tags 1 to 6, with no _msgid override.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DChat")]
    public class DChat : Utils.msg_base {
        public DChat() {
        }

        private string _content;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content {
            get { return _content; }
            set { _content = value; }
        }

        private long _id;
        /// <summary>
        /// id and time are longs written as TwosComplement varints even when zero; this type does
        /// not fix the unit of time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        private bool _isShortcut;
        /// <summary>
        /// Required bool, so false is encoded rather than dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isShortcut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isShortcut {
            get { return _isShortcut; }
            set { _isShortcut = value; }
        }

        private string _name;
        /// <summary>
        /// A null content or name is omitted; tags follow alphabetical member order, which puts
        /// name at 4 between isShortcut and time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private long _time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time {
            get { return _time; }
            set { _time = value; }
        }

        private EChannel _type;
        /// <summary>
        /// The enum is not required, so its zero value is not written and reads back as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EChannel type {
            get { return _type; }
            set { _type = value; }
        }
    }
}
