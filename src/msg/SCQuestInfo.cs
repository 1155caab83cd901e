/*
 * Carries a repeated list of DQuestInfo objects and reports _msgid 2004.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCQuestInfo")]
    public class SCQuestInfo : Utils.msg_base {
        public SCQuestInfo() {
        }

        /// <summary>
        /// Getter-only and never null. An empty list writes nothing, and each element is a separate
        /// tag-1 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DQuestInfo> _dQuestInfo = new global::System.Collections.Generic.List<DQuestInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dQuestInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DQuestInfo> dQuestInfo {
            get { return _dQuestInfo; }
        }

        public override int _msgid() { return 2004; }
    }
}
