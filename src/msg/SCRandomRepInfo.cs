namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepInfo")]
    public class SCRandomRepInfo : Utils.msg_base {
        public SCRandomRepInfo() {
        }

        private DRandomRepProduce _randomRepProduce;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"randomRepProduce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DRandomRepProduce randomRepProduce {
            get { return _randomRepProduce; }
            set { _randomRepProduce = value; }
        }

        private readonly global::System.Collections.Generic.List<DRandomRoom> _rooms = new global::System.Collections.Generic.List<DRandomRoom>();
        [global::ProtoBuf.ProtoMember(2, Name = @"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DRandomRoom> rooms {
            get { return _rooms; }
        }

        public override int _msgid() { return 5306; }
    }
}
