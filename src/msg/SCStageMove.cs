/*
 * Pairs a repeated DStageMove list (field 1) with a required long id (field 2); _msgid returns
 * 1212. The list is filled in place, and id is written even when it is 0.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStageMove")]
    public class SCStageMove : Utils.msg_base {
        public SCStageMove() {
        }

        /// <summary>
        /// Readonly and never null; decoding appends entries, so reusing an instance without
        /// clearing it would mix old and new moves.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DStageMove> _dStageMove = new global::System.Collections.Generic.List<DStageMove>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dStageMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DStageMove> dStageMove {
            get { return _dStageMove; }
        }

        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        public override int _msgid() { return 1212; }
    }
}
