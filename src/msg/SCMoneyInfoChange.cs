/*
 * Wraps one optional DMoney object and reports _msgid 1112.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMoneyInfoChange")]
    public class SCMoneyInfoChange : Utils.msg_base {
        public SCMoneyInfoChange() {
        }

        private DMoney _money;
        /// <summary>
        /// Optional, so money is null after decoding when the sender left it unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DMoney money {
            get { return _money; }
            set { _money = value; }
        }

        public override int _msgid() { return 1112; }
    }
}
