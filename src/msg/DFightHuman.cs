/*
 * Snapshot of one fighting participant as a protobuf message. It holds identity (a long id,
 * playerSn and name), numeric state such as level, combat, mpCur and healthCount, and cloak and
 * horse references by integer serial. It also holds three nested parts: a DDeploy, a DProp and a
 * list of DWeaponBattle. Eleven scalar fields are required and always written, even at 0. deploy,
 * prop and name are optional and stay null when absent, so any reader that walks into them must
 * test for null first. Tags run from 1 to 14, and each takes one key byte because every tag is
 * below 16.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DFightHuman")]
    public class DFightHuman : Utils.msg_base {
        public DFightHuman() {
        }

        private int _cloakSn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cloakSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cloakSn {
            get { return _cloakSn; }
            set { _cloakSn = value; }
        }

        private int _combat;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combat {
            get { return _combat; }
            set { _combat = value; }
        }

        /// <summary>
        /// Nested DDeploy, written length-prefixed under key (3 &lt;&lt; 3) | 2 = 26 and left out
        /// entirely when null.
        /// </summary>
        private DDeploy _deploy;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"deploy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DDeploy deploy {
            get { return _deploy; }
            set { _deploy = value; }
        }

        private int _healthCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"healthCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int healthCount {
            get { return _healthCount; }
            set { _healthCount = value; }
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        /// <summary>
        /// A long varint can take up to ten bytes; an id of 1 takes one byte after the key.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Required like the other counters, so 0 is sent explicitly instead of being inferred from
        /// absence.
        /// </summary>
        private int _mpCur;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"mpCur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mpCur {
            get { return _mpCur; }
            set { _mpCur = value; }
        }

        /// <summary>
        /// Written as a length-prefixed UTF-8 string; a null name is skipped and reads back as
        /// null.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private int _playerSn;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"playerSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerSn {
            get { return _playerSn; }
            set { _playerSn = value; }
        }

        private DProp _prop;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProp prop {
            get { return _prop; }
            set { _prop = value; }
        }

        private int _skillPower;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"skillPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillPower {
            get { return _skillPower; }
            set { _skillPower = value; }
        }

        private int _skillTimes;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"skillTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillTimes {
            get { return _skillTimes; }
            set { _skillTimes = value; }
        }

        /// <summary>
        /// Never null. Each DWeaponBattle is written as its own tag-14 entry with key (14 &lt;&lt;
        /// 3) | 2 = 114, and reading appends the entries in the order received.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DWeaponBattle> _weaponBattle = new global::System.Collections.Generic.List<DWeaponBattle>();
        [global::ProtoBuf.ProtoMember(14, Name = @"weaponBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeaponBattle> weaponBattle {
            get { return _weaponBattle; }
        }
    }
}
