/*
 * Message with two required integers, level (tag 1) and type (tag 2), identified as 2411.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSWeaponSagecraftAddLv")]
    public class CSWeaponSagecraftAddLv : Utils.msg_base {
        public CSWeaponSagecraftAddLv() {
        }

        private int _level;
        /// <summary>
        /// Unlike CSWeaponSagecraft, level sits at tag 1 here, so a body of one type read as the
        /// other would put values in the wrong members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2411; }
    }
}
