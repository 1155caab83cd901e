/*
 * Carries a repeated list of DRankCombat entries as field 1 and a required int rankSelf as field
 * 2; _msgid returns 3502. Callers add entries to the existing list rather than assigning a new
 * one.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRankCombat")]
    public class SCRankCombat : Utils.msg_base {
        public SCRankCombat() {
        }

        /// <summary>
        /// Created once and exposed without a setter, so the list is never null and decoding
        /// appends into this instance; an empty list writes no field 1 at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DRankCombat> _dRankCombat = new global::System.Collections.Generic.List<DRankCombat>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dRankCombat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DRankCombat> dRankCombat {
            get { return _dRankCombat; }
        }

        private int _rankSelf;
        /// <summary>
        /// Required: written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rankSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankSelf {
            get { return _rankSelf; }
            set { _rankSelf = value; }
        }

        public override int _msgid() { return 3502; }
    }
}
