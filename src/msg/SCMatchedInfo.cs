/*
 * Reports _msgid 6604 and carries six fields: an optional string connIP with a required connPort,
 * a repeated DMemberInfo list, an optional roomKey string, and required integers seed and teamId.
 * Tags 1 to 6 number the fields in declaration order and fix the wire layout, so renumbering
 * breaks compatibility with anything else encoding this contract.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMatchedInfo")]
    public class SCMatchedInfo : Utils.msg_base {
        public SCMatchedInfo() {
        }

        private string _connIP;
        /// <summary>
        /// An optional string: when connIP is null the tag is skipped. A reader must check for null
        /// before using it together with connPort, which is always present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"connIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string connIP {
            get { return _connIP; }
            set { _connIP = value; }
        }

        private int _connPort;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"connPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int connPort {
            get { return _connPort; }
            set { _connPort = value; }
        }

        /// <summary>
        /// Created once and exposed without a setter, so the member list is never null. Each
        /// DMemberInfo is written as its own tag-3 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DMemberInfo> _memberInfo = new global::System.Collections.Generic.List<DMemberInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"memberInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DMemberInfo> memberInfo {
            get { return _memberInfo; }
        }

        private string _roomKey;
        /// <summary>
        /// Optional like connIP, so roomKey may arrive as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"roomKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roomKey {
            get { return _roomKey; }
            set { _roomKey = value; }
        }

        private int _seed;
        /// <summary>
        /// A required int, so a seed of 0 is transmitted rather than omitted. Under TwosComplement
        /// a negative seed encodes as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seed {
            get { return _seed; }
            set { _seed = value; }
        }

        private int _teamId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamId {
            get { return _teamId; }
            set { _teamId = value; }
        }

        public override int _msgid() { return 6604; }
    }
}
