/*
 * Carries a repeated list of DStageHuman entries as protobuf field 1; _msgid returns 1214.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStageHumanAppear")]
    public class SCStageHumanAppear : Utils.msg_base {
        public SCStageHumanAppear() {
        }

        /// <summary>
        /// The readonly list is never null; decoding appends into it, and an empty list emits no
        /// field 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DStageHuman> _dStageHuman = new global::System.Collections.Generic.List<DStageHuman>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dStageHuman", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DStageHuman> dStageHuman {
            get { return _dStageHuman; }
        }

        public override int _msgid() { return 1214; }
    }
}
