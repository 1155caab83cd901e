/*
 * A protobuf-net message carrying one optional ELogout value, type, under tag 1, plus a fixed
 * _msgid constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLogout")]
    public class CSLogout : Utils.msg_base {
        public CSLogout() {
        }

        private ELogout _type;
        /// <summary>
        /// type is encoded as the enum's integer value, as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ELogout type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 1007; }
    }
}
