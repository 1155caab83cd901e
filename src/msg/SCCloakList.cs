/*
 * Protobuf-net message wrapping one optional DCloakInfo at tag 1. A null cloakInfo is omitted from
 * the encoding and reads back as null.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakList")]
    public class SCCloakList : Utils.msg_base {
        public SCCloakList() {
        }

        private DCloakInfo _cloakInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cloakInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DCloakInfo cloakInfo {
            get { return _cloakInfo; }
            set { _cloakInfo = value; }
        }

        public override int _msgid() { return 2602; }
    }
}
