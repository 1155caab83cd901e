/*
 * A protobuf-net message with ten fields under tags 1 to 10, numbered in the alphabetical order of
 * their names. Three are required: dbId, humanId and resVer. The rest are optional strings plus an
 * optional ELanguage. The caller fills the properties and protobuf-net encodes them, while _msgid
 * returns this type's fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLogin")]
    public class CSLogin : Utils.msg_base {
        public CSLogin() {
        }

        private int _dbId;
        /// <summary>
        /// Required, so dbId is written even at 0. It is a plain varint, so a negative value takes
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dbId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dbId {
            get { return _dbId; }
            set { _dbId = value; }
        }

        private string _deviceOS;
        /// <summary>
        /// deviceOS and the other optional strings are left off the wire when null. A reader then
        /// sees null for any of them that was not set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deviceOS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string deviceOS {
            get { return _deviceOS; }
            set { _deviceOS = value; }
        }

        private string _deviceType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string deviceType {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        private long _humanId;
        /// <summary>
        /// humanId is a 64-bit varint and is required, so 0 is still encoded under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"humanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanId {
            get { return _humanId; }
            set { _humanId = value; }
        }

        private ELanguage _language;
        /// <summary>
        /// language is written as the enum's integer value under tag 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ELanguage language {
            get { return _language; }
            set { _language = value; }
        }

        private string _mac;
        /// <summary>
        /// mac, network_operator and network_type are independent optional strings under tags 6 to
        /// 8. Each one left null adds nothing to the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mac {
            get { return _mac; }
            set { _mac = value; }
        }

        private string _network_operator;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"network_operator", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string network_operator {
            get { return _network_operator; }
            set { _network_operator = value; }
        }

        private string _network_type;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"network_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string network_type {
            get { return _network_type; }
            set { _network_type = value; }
        }

        private int _resVer;
        /// <summary>
        /// resVer is a required int under tag 9, written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"resVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resVer {
            get { return _resVer; }
            set { _resVer = value; }
        }

        private string _version;
        /// <summary>
        /// version is a string under tag 10, separate from the int resVer, and is omitted when
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string version {
            get { return _version; }
            set { _version = value; }
        }

        public override int _msgid() { return 1001; }
    }
}
