/*
 * Reply carrying a required int index, an optional host string and a required port under protobuf
 * fields 1 to 3; _msgid returns 5320. Callers fill the properties before sending, and the
 * serializer reads and writes the backing fields through them.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepReconnect")]
    public class SCRandomRepReconnect : Utils.msg_base {
        public SCRandomRepReconnect() {
        }

        private int _curIdx;
        /// <summary>
        /// IsRequired makes protobuf-net write curIdx even when it is 0, so a zero index still
        /// reaches the peer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"curIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curIdx {
            get { return _curIdx; }
            set { _curIdx = value; }
        }

        private string _connIP;
        /// <summary>
        /// connIP is the one optional member: a null string is left out of the output and is still
        /// null after decoding a message without field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"connIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string connIP {
            get { return _connIP; }
            set { _connIP = value; }
        }

        private int _connPort;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"connPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int connPort {
            get { return _connPort; }
            set { _connPort = value; }
        }

        /// <summary>
        /// Fixed return value; changing it makes this type report a different _msgid than peers
        /// expect.
        /// </summary>
        public override int _msgid() { return 5320; }
    }
}
