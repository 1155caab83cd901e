/*
 * Field-less protobuf-net contract whose only content is the number _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipPutOn")]
    public class SCEquipPutOn : Utils.msg_base {
        public SCEquipPutOn() {
        }

        public override int _msgid() { return 1612; }
    }
}
