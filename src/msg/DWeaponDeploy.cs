/*
 * Groups a weapon's sn and type with one optional DHorseScore in horse and a repeated DHorseScore
 * list in assist.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeaponDeploy")]
    public class DWeaponDeploy : Utils.msg_base {
        public DWeaponDeploy() {
        }

        /// <summary>
        /// assist is get-only and never null. horse starts as null and is written only when set, so
        /// a decoded message without tag 2 leaves it null, and readers must check it separately
        /// from the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DHorseScore> _assist = new global::System.Collections.Generic.List<DHorseScore>();
        [global::ProtoBuf.ProtoMember(1, Name = @"assist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DHorseScore> assist {
            get { return _assist; }
        }

        private DHorseScore _horse;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"horse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DHorseScore horse {
            get { return _horse; }
            set { _horse = value; }
        }

        /// <summary>
        /// weaponSn and weaponType are required and always written, including when they are zero.
        /// </summary>
        private int _weaponSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"weaponSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weaponSn {
            get { return _weaponSn; }
            set { _weaponSn = value; }
        }

        private int _weaponType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"weaponType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weaponType {
            get { return _weaponType; }
            set { _weaponType = value; }
        }
    }
}
