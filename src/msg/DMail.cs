/*
 * Represents one mail as a protobuf message: two long timestamps, read and pickup flags, the mail
 * serial, optional strings for id, title, content and sender name, and a list of DProduce entries.
 * The flags and numeric fields are required and always written. The strings are optional: a null
 * string is left out and reads back as null, so display code has to handle null for each one. id
 * is a string here, and the serial mailSn is a separate required int.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DMail")]
    public class DMail : Utils.msg_base {
        public DMail() {
        }

        /// <summary>
        /// Stored as a signed long varint; nothing here fixes the unit or compares it with
        /// deleteTimestamp.
        /// </summary>
        private long _acceptTimestamp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"acceptTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long acceptTimestamp {
            get { return _acceptTimestamp; }
            set { _acceptTimestamp = value; }
        }

        private string _content;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content {
            get { return _content; }
            set { _content = value; }
        }

        private long _deleteTimestamp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"deleteTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long deleteTimestamp {
            get { return _deleteTimestamp; }
            set { _deleteTimestamp = value; }
        }

        private string _id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        private int _mailSn;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"mailSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mailSn {
            get { return _mailSn; }
            set { _mailSn = value; }
        }

        /// <summary>
        /// pickup and read are independent bools; the class does not tie one to the other.
        /// </summary>
        private bool _pickup;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"pickup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool pickup {
            get { return _pickup; }
            set { _pickup = value; }
        }

        /// <summary>
        /// Read-only list created with the object; deserialization appends one DProduce per tag-7
        /// entry, each with key byte (7 &lt;&lt; 3) | 2 = 58.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DProduce> _produces = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(7, Name = @"produces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> produces {
            get { return _produces; }
        }

        private bool _read;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"read", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool read {
            get { return _read; }
            set { _read = value; }
        }

        private string _senderName;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string senderName {
            get { return _senderName; }
            set { _senderName = value; }
        }

        /// <summary>
        /// Tag 10 still fits in a one-byte key, (10 &lt;&lt; 3) | 2 = 82.
        /// </summary>
        private string _title;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title {
            get { return _title; }
            set { _title = value; }
        }
    }
}
