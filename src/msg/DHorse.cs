/*
 * Describes one horse as a protobuf message: a list of DHorseEquip entries, the horse's serial, an
 * activation flag and two required integers for unlock progress. The equip list is owned by the
 * instance and only ever filled by adding, so it is never null. Nothing here checks that the
 * entries in equip respect unlockPosMax; the values are carried as given.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DHorse")]
    public class DHorse : Utils.msg_base {
        public DHorse() {
        }

        /// <summary>
        /// Each DHorseEquip is a separate length-prefixed tag-1 entry with key byte (1 &lt;&lt; 3)
        /// | 2 = 10.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DHorseEquip> _equip = new global::System.Collections.Generic.List<DHorseEquip>();
        [global::ProtoBuf.ProtoMember(1, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DHorseEquip> equip {
            get { return _equip; }
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        private bool _isActivate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isActivate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isActivate {
            get { return _isActivate; }
            set { _isActivate = value; }
        }

        private int _unlockExp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"unlockExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlockExp {
            get { return _unlockExp; }
            set { _unlockExp = value; }
        }

        private int _unlockPosMax;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"unlockPosMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlockPosMax {
            get { return _unlockPosMax; }
            set { _unlockPosMax = value; }
        }
    }
}
