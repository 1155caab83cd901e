/*
 * Carries a player's main record as a protobuf message: a long id, name, level, combat, player
 * serial, type and tier, plus nested DDailyCostBuy, DMoney and DProp parts and a list of DModInfo
 * entries. The scalar numbers are required and always written. The three nested messages and the
 * name are optional, so each may be null after reading and is skipped when null on write. Several
 * fields share names with DFightHuman (id, name, level, combat, playerSn, prop), but their tag
 * numbers differ, so the two messages are not wire-compatible.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DHuman")]
    public class DHuman : Utils.msg_base {
        public DHuman() {
        }

        private int _combat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combat {
            get { return _combat; }
            set { _combat = value; }
        }

        /// <summary>
        /// Optional nested counter message: null when absent, and its own inner field is required
        /// once it is present.
        /// </summary>
        private DDailyCostBuy _dDailyCostBuy;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dDailyCostBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DDailyCostBuy dDailyCostBuy {
            get { return _dDailyCostBuy; }
            set { _dDailyCostBuy = value; }
        }

        private long _id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Despite the list name, the elements are full DModInfo messages with order and sn, not
        /// bare integers; each is a length-prefixed tag-5 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DModInfo> _modUnlockSnList = new global::System.Collections.Generic.List<DModInfo>();
        [global::ProtoBuf.ProtoMember(5, Name = @"modUnlockSnList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DModInfo> modUnlockSnList {
            get { return _modUnlockSnList; }
        }

        /// <summary>
        /// Optional DMoney; a reader must test it for null before reading from it.
        /// </summary>
        private DMoney _money;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DMoney money {
            get { return _money; }
            set { _money = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private int _playerSn;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"playerSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerSn {
            get { return _playerSn; }
            set { _playerSn = value; }
        }

        private int _playerType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"playerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerType {
            get { return _playerType; }
            set { _playerType = value; }
        }

        private DProp _prop;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProp prop {
            get { return _prop; }
            set { _prop = value; }
        }

        /// <summary>
        /// Required int under tag 11, with key byte (11 &lt;&lt; 3) | 0 = 88.
        /// </summary>
        private int _tierId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"tierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tierId {
            get { return _tierId; }
            set { _tierId = value; }
        }
    }
}
