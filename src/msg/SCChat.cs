/*
 * Protobuf-net message whose only field is a repeated DChat list under tag 1. The list is created
 * up front and has no setter, so it is never null and is filled by appending during decoding.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChat")]
    public class SCChat : Utils.msg_base {
        public SCChat() {
        }

        private readonly global::System.Collections.Generic.List<DChat> _chats = new global::System.Collections.Generic.List<DChat>();
        [global::ProtoBuf.ProtoMember(1, Name = @"chats", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DChat> chats {
            get { return _chats; }
        }

        public override int _msgid() { return 1502; }
    }
}
