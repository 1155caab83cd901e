/*
 * Carries three required fields: int level, bool result and int type, as fields 1 to 3; _msgid
 * returns 2412. All three are written on every encode, including 0 and false.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWeaponSagecraftAddLv")]
    public class SCWeaponSagecraftAddLv : Utils.msg_base {
        public SCWeaponSagecraftAddLv() {
        }

        private int _level;
        /// <summary>
        /// Required: encoded even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private bool _result;
        /// <summary>
        /// Required bool, written as a varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result {
            get { return _result; }
            set { _result = value; }
        }

        private int _type;
        /// <summary>
        /// Required, so a 0 value is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2412; }
    }
}
