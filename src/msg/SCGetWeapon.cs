/*
 * Protobuf-net message whose only field is a repeated DWeapon list at tag 1. The list is read-only
 * and never null, and an empty list is not encoded at all.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetWeapon")]
    public class SCGetWeapon : Utils.msg_base {
        public SCGetWeapon() {
        }

        private readonly global::System.Collections.Generic.List<DWeapon> _weapon = new global::System.Collections.Generic.List<DWeapon>();
        [global::ProtoBuf.ProtoMember(1, Name = @"weapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeapon> weapon {
            get { return _weapon; }
        }

        public override int _msgid() { return 2402; }
    }
}
