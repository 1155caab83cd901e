/*
 * Combines two required integers, combat and level, with a nested DRank message at tag 2.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DRankCombat")]
    public class DRankCombat : Utils.msg_base {
        public DRankCombat() {
        }

        private int _combat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combat {
            get { return _combat; }
            set { _combat = value; }
        }

        /// <summary>
        /// dRank is optional and starts as null. A null value writes nothing, so a decoded message
        /// may leave it null, and callers must check it before reading its fields.
        /// </summary>
        private DRank _dRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DRank dRank {
            get { return _dRank; }
            set { _dRank = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
    }
}
