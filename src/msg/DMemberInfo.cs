/*
 * Describes one group member as a protobuf message: an optional DFightHuman snapshot, a required
 * leader flag, an optional EMemberStatus and a required times counter.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DMemberInfo")]
    public class DMemberInfo : Utils.msg_base {
        public DMemberInfo() {
        }

        /// <summary>
        /// Null when the input omits tag 1, so a member can arrive with a status and leader flag
        /// but no fight data.
        /// </summary>
        private DFightHuman _fightHuman;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fightHuman", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DFightHuman fightHuman {
            get { return _fightHuman; }
            set { _fightHuman = value; }
        }

        private bool _isLeader;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isLeader {
            get { return _isLeader; }
            set { _isLeader = value; }
        }

        /// <summary>
        /// Optional enum: its default value is not written and reads back unchanged, so an absent
        /// field and a default value look the same.
        /// </summary>
        private EMemberStatus _status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EMemberStatus status {
            get { return _status; }
            set { _status = value; }
        }

        private int _times;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times {
            get { return _times; }
            set { _times = value; }
        }
    }
}
