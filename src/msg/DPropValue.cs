/*
 * Pairs an EProp type with a required integer value, under tags 1 and 2.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DPropValue")]
    public class DPropValue : Utils.msg_base {
        public DPropValue() {
        }

        /// <summary>
        /// type is optional, so when it holds the enum's zero value it is left off the wire, and a
        /// decoded message without tag 1 keeps that same zero value.
        /// </summary>
        private EProp _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EProp type {
            get { return _type; }
            set { _type = value; }
        }

        private int _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value {
            get { return _value; }
            set { _value = value; }
        }
    }
}
