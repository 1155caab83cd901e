/*
 * Message wrapping one optional DStageMove object as field 1, identified as 1211.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSStageMove")]
    public class CSStageMove : Utils.msg_base {
        public CSStageMove() {
        }

        private DStageMove _dStageMove;
        /// <summary>
        /// A null dStageMove is not written; how a present one is encoded is governed by the
        /// DStageMove type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dStageMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DStageMove dStageMove {
            get { return _dStageMove; }
            set { _dStageMove = value; }
        }

        public override int _msgid() { return 1211; }
    }
}
