/*
 * Wraps a single required counter in a protobuf message, so the value is always written, 0
 * included, under tag 1 with key byte (1 << 3) | 0 = 8.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DDailyCostBuy")]
    public class DDailyCostBuy : Utils.msg_base {
        public DDailyCostBuy() {
        }

        private int _dailyActBuyNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dailyActBuyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dailyActBuyNum {
            get { return _dailyActBuyNum; }
            set { _dailyActBuyNum = value; }
        }
    }
}
