/*
 * Holds one equipment slot on a horse: four required integers for exp, item serial, level and
 * position, written as varints under tags 1 to 4. Because every field is required, a default
 * instance still serializes to eight bytes, one key byte and one zero byte per field.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DHorseEquip")]
    public class DHorseEquip : Utils.msg_base {
        public DHorseEquip() {
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _itemSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"itemSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemSn {
            get { return _itemSn; }
            set { _itemSn = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// pos is stored as given; this class enforces no range on it.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos {
            get { return _pos; }
            set { _pos = value; }
        }
    }
}
