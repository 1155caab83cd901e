/*
 * Message carrying one required 64-bit id at tag 1, with 5217 from _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamKickOut")]
    public class CSTeamKickOut : Utils.msg_base {
        public CSTeamKickOut() {
        }

        private long _id;
        /// <summary>
        /// Encoded as a TwosComplement varint and, being required, still sent when the id is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        public override int _msgid() { return 5217; }
    }
}
