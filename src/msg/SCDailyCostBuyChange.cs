/*
 * Protobuf-net message with one optional DDailyCostBuy under tag 1. When dDailyCostBuy is null it
 * is not encoded, and it stays null after decoding if tag 1 is absent.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCDailyCostBuyChange")]
    public class SCDailyCostBuyChange : Utils.msg_base {
        public SCDailyCostBuyChange() {
        }

        private DDailyCostBuy _dDailyCostBuy;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dDailyCostBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DDailyCostBuy dDailyCostBuy {
            get { return _dDailyCostBuy; }
            set { _dDailyCostBuy = value; }
        }

        public override int _msgid() { return 1124; }
    }
}
