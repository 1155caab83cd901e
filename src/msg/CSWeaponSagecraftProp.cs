/*
 * Message with required hole, isNew, level and type fields at tags 1 to 4, reported as 2409; the
 * isNew flag sits between hole and level.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSWeaponSagecraftProp")]
    public class CSWeaponSagecraftProp : Utils.msg_base {
        public CSWeaponSagecraftProp() {
        }

        private int _hole;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"hole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hole {
            get { return _hole; }
            set { _hole = value; }
        }

        private bool _isNew;
        /// <summary>
        /// A bool varint, always written as 0 or 1 because the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNew {
            get { return _isNew; }
            set { _isNew = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private int _type;
        /// <summary>
        /// Example body with hole 2, isNew true, level 5 and type 1: 08 02 10 01 18 05 20 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2409; }
    }
}
