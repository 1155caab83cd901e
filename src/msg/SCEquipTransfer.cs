/*
 * Protobuf-net message with a single required bool, ret, at tag 1. It is always encoded, as 0 or
 * 1.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipTransfer")]
    public class SCEquipTransfer : Utils.msg_base {
        public SCEquipTransfer() {
        }

        private bool _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ret {
            get { return _ret; }
            set { _ret = value; }
        }

        public override int _msgid() { return 1626; }
    }
}
