/*
 * Carries one ranking entry, made of a required 64-bit humanId, an optional name and a required
 * rank. UpdateDRank overwrites all three fields from another instance.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DRank")]
    public class DRank : Utils.msg_base {
        public DRank() {
        }

        private long _humanId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"humanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanId {
            get { return _humanId; }
            set { _humanId = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private int _rank;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Copies humanId, name and rank from target, one field at a time. target must not be null.
        /// Strings are immutable, so sharing the name reference does not link the two instances
        /// afterwards.
        /// </summary>
        public void UpdateDRank(DRank target) {
            humanId = target.humanId;
            name = target.name;
            rank = target.rank;
        }
    }
}
