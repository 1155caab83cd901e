/*
 * Carries a repeated list of DQuestToRepSn entries and reports _msgid 2002.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCQuestMappingRepSn")]
    public class SCQuestMappingRepSn : Utils.msg_base {
        public SCQuestMappingRepSn() {
        }

        /// <summary>
        /// A readonly list. Duplicates are neither removed nor detected here, and decoding into a
        /// reused instance appends to the existing entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DQuestToRepSn> _dQuestToRepSn = new global::System.Collections.Generic.List<DQuestToRepSn>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dQuestToRepSn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DQuestToRepSn> dQuestToRepSn {
            get { return _dQuestToRepSn; }
        }

        public override int _msgid() { return 2002; }
    }
}
