/*
 * Returns an optional ip string, a required port and a required resultCode, and reports _msgid
 * 1016.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCQuestPromoteAutoResult")]
    public class SCQuestPromoteAutoResult : Utils.msg_base {
        public SCQuestPromoteAutoResult() {
        }

        private string _ip;
        /// <summary>
        /// Optional, so ip is null when it is not sent. port is always written, so a port of zero
        /// may arrive with no ip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip {
            get { return _ip; }
            set { _ip = value; }
        }

        private int _port;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port {
            get { return _port; }
            set { _port = value; }
        }

        private int _resultCode;
        /// <summary>
        /// resultCode sits at tag 3, after the address fields, unlike most messages here where it
        /// is tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public override int _msgid() { return 1016; }
    }
}
