/*
 * Protobuf-net message holding just an optional DCloakInfo under tag 1. Null means the field is
 * absent from the payload.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakSection")]
    public class SCCloakSection : Utils.msg_base {
        public SCCloakSection() {
        }

        private DCloakInfo _cloakInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cloakInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DCloakInfo cloakInfo {
            get { return _cloakInfo; }
            set { _cloakInfo = value; }
        }

        public override int _msgid() { return 2606; }
    }
}
