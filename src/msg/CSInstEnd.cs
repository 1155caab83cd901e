/*
 * A protobuf-net message carrying one required int, repSn, under tag 1, plus a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSInstEnd")]
    public class CSInstEnd : Utils.msg_base {
        public CSInstEnd() {
        }

        private int _repSn;
        /// <summary>
        /// repSn is written even at 0, as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        public override int _msgid() { return 2203; }
    }
}
