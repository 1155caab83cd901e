/*
 * Protobuf-net message with no members, so its serialized body is empty and only the _msgid number
 * identifies it.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCActFullTimeChange")]
    public class SCActFullTimeChange : Utils.msg_base {
        public SCActFullTimeChange() {
        }

        public override int _msgid() { return 1122; }
    }
}
