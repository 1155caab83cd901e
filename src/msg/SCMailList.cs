/*
 * Carries a repeated list of DMail objects and reports _msgid 3102.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMailList")]
    public class SCMailList : Utils.msg_base {
        public SCMailList() {
        }

        /// <summary>
        /// Never null. Zero mails encode to no field at all, so an empty list and a missing field
        /// decode the same way.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DMail> _mails = new global::System.Collections.Generic.List<DMail>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DMail> mails {
            get { return _mails; }
        }

        public override int _msgid() { return 3102; }
    }
}
