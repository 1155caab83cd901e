/*
 * Field-less protobuf-net message, distinguished only by its _msgid number.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHorseRename")]
    public class SCHorseRename : Utils.msg_base {
        public SCHorseRename() {
        }

        public override int _msgid() { return 2508; }
    }
}
