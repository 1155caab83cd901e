/*
 * Declares a message type with no fields, so an instance serializes to nothing.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DNoticeTimeInfo")]
    public class DNoticeTimeInfo : Utils.msg_base {
        public DNoticeTimeInfo() {
        }
    }
}
