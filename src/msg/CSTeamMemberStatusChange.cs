/*
 * Message with one optional EMemberStatus enum at tag 1, identified as 5227.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamMemberStatusChange")]
    public class CSTeamMemberStatusChange : Utils.msg_base {
        public CSTeamMemberStatusChange() {
        }

        private EMemberStatus _status;
        /// <summary>
        /// The member is not required, so the zero enum value is omitted and a reader gets zero
        /// back by default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EMemberStatus status {
            get { return _status; }
            set { _status = value; }
        }

        public override int _msgid() { return 5227; }
    }
}
