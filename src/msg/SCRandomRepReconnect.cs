namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepReconnect")]
    public class SCRandomRepReconnect : Utils.msg_base {
        public SCRandomRepReconnect() {
        }

        private int _curIdx;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"curIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curIdx {
            get { return _curIdx; }
            set { _curIdx = value; }
        }

        public override int _msgid() { return 5320; }
    }
}
