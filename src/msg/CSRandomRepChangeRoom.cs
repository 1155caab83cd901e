/*
 * Message with two required fields, a boolean isSingle (tag 1) and an integer roomIdx (tag 2),
 * sent as 5315.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepChangeRoom")]
    public class CSRandomRepChangeRoom : Utils.msg_base {
        public CSRandomRepChangeRoom() {
        }

        private bool _isSingle;
        /// <summary>
        /// Both members are required, so false and a zero roomIdx are still put on the wire rather
        /// than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isSingle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSingle {
            get { return _isSingle; }
            set { _isSingle = value; }
        }

        private int _roomIdx;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"roomIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roomIdx {
            get { return _roomIdx; }
            set { _roomIdx = value; }
        }

        public override int _msgid() { return 5315; }
    }
}
