/*
 * Carries a repeated list of long values under field 1; _msgid returns 1216.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStageHumanDisappear")]
    public class SCStageHumanDisappear : Utils.msg_base {
        public SCStageHumanDisappear() {
        }

        /// <summary>
        /// Each long is a plain varint, so a negative value takes ten bytes; the list is never
        /// null, and an empty one writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _id = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> id {
            get { return _id; }
        }

        public override int _msgid() { return 1216; }
    }
}
