/*
 * Field-less protobuf-net contract, identified solely by its _msgid value.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGMNoticeMsg")]
    public class SCGMNoticeMsg : Utils.msg_base {
        public SCGMNoticeMsg() {
        }

        public override int _msgid() { return 2304; }
    }
}
