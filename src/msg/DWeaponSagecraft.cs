/*
 * Carries a repeated DWeaponHole list under tag 1, with required integers level and sagecraftExp
 * under tags 2 and 3.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeaponSagecraft")]
    public class DWeaponSagecraft : Utils.msg_base {
        public DWeaponSagecraft() {
        }

        /// <summary>
        /// hole is get-only and never null. Decoded DWeaponHole items are appended in the order the
        /// sender wrote them, and reusing an instance for a second decode adds to its existing
        /// entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DWeaponHole> _hole = new global::System.Collections.Generic.List<DWeaponHole>();
        [global::ProtoBuf.ProtoMember(1, Name = @"hole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeaponHole> hole {
            get { return _hole; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        private int _sagecraftExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sagecraftExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sagecraftExp {
            get { return _sagecraftExp; }
            set { _sagecraftExp = value; }
        }
    }
}
