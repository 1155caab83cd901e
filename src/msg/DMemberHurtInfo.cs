/*
 * Pairs a member's long humanId with a long hurt total. Both are required varints, and because
 * hurt is a long, totals beyond 2,147,483,647 fit.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DMemberHurtInfo")]
    public class DMemberHurtInfo : Utils.msg_base {
        public DMemberHurtInfo() {
        }

        private long _humanId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"humanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanId {
            get { return _humanId; }
            set { _humanId = value; }
        }

        private long _hurt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hurt {
            get { return _hurt; }
            set { _hurt = value; }
        }
    }
}
