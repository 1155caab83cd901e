/*
 * Pairs a required integer holeType and a required valueNew with an optional nested DPropValue in
 * prop.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeaponHole")]
    public class DWeaponHole : Utils.msg_base {
        public DWeaponHole() {
        }

        private int _holeType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"holeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeType {
            get { return _holeType; }
            set { _holeType = value; }
        }

        /// <summary>
        /// prop is null until set and stays null after decoding a message without tag 2. valueNew
        /// is a separate integer that nothing in this class updates from prop.value.
        /// </summary>
        private DPropValue _prop;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DPropValue prop {
            get { return _prop; }
            set { _prop = value; }
        }

        private int _valueNew;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"valueNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueNew {
            get { return _valueNew; }
            set { _valueNew = value; }
        }
    }
}
