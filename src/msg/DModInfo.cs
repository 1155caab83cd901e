/*
 * Pairs an order value with a serial sn in a small protobuf message. Both fields are required, so
 * even 0 is written, and the elements of DHuman.modUnlockSnList use this shape.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DModInfo")]
    public class DModInfo : Utils.msg_base {
        public DModInfo() {
        }

        private int _order;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order {
            get { return _order; }
            set { _order = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }
    }
}
