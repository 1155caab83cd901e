/*
 * Carries a repeated list of DMemberHurtInfo entries as field 1; _msgid returns 5234.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamMemberHurt")]
    public class SCTeamMemberHurt : Utils.msg_base {
        public SCTeamMemberHurt() {
        }

        /// <summary>
        /// Created here and never replaced, so it is never null; decoding appends entries, and an
        /// empty list encodes to nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DMemberHurtInfo> _infos = new global::System.Collections.Generic.List<DMemberHurtInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DMemberHurtInfo> infos {
            get { return _infos; }
        }

        public override int _msgid() { return 5234; }
    }
}
