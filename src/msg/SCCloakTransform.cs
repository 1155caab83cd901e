/*
 * Protobuf-net message carrying one optional DCloakInfo at tag 1. It has the same shape as
 * SCCloakList and is told apart only by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakTransform")]
    public class SCCloakTransform : Utils.msg_base {
        public SCCloakTransform() {
        }

        private DCloakInfo _cloakInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cloakInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DCloakInfo cloakInfo {
            get { return _cloakInfo; }
            set { _cloakInfo = value; }
        }

        public override int _msgid() { return 2604; }
    }
}
