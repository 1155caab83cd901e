/*
 * Protobuf-net message whose sole field is a repeated DHorse list at tag 1. The list is read-only
 * and created up front, so it is never null and comes back empty when tag 1 is absent.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHorseInfo")]
    public class SCHorseInfo : Utils.msg_base {
        public SCHorseInfo() {
        }

        private readonly global::System.Collections.Generic.List<DHorse> _horse = new global::System.Collections.Generic.List<DHorse>();
        [global::ProtoBuf.ProtoMember(1, Name = @"horse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DHorse> horse {
            get { return _horse; }
        }

        public override int _msgid() { return 2502; }
    }
}
