/*
 * An empty protobuf-net message, so only the _msgid value 1010 tells it apart from the others.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLanguageSwitch")]
    public class SCLanguageSwitch : Utils.msg_base {
        public SCLanguageSwitch() {
        }

        public override int _msgid() { return 1010; }
    }
}
