/*
 * Message carrying a list of integers as repeated protobuf field 1, with id 2001.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSQuestMappingRepSn")]
    public class CSQuestMappingRepSn : Utils.msg_base {
        public CSQuestMappingRepSn() {
        }

        /// <summary>
        /// Readonly and getter-only: callers fill the existing list instead of replacing it,
        /// protobuf-net adds decoded items to it, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _questSn = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"questSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> questSn {
            get { return _questSn; }
        }

        public override int _msgid() { return 2001; }
    }
}
