/*
 * A protobuf-net message carrying one bool, isStart, under tag 1, plus a fixed _msgid constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEnterBattlefield")]
    public class CSEnterBattlefield : Utils.msg_base {
        public CSEnterBattlefield() {
        }

        private bool _isStart;
        /// <summary>
        /// isStart is required, so a false value is still written on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isStart {
            get { return _isStart; }
            set { _isStart = value; }
        }

        public override int _msgid() { return 6601; }
    }
}
