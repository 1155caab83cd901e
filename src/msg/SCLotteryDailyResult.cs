/*
 * Has the same layout as SCLotteryDailyRecord, an EDrawSection at tag 1 and an integer list at tag
 * 2, but is identified by _msgid 2702. Their encoded bytes alone therefore cannot tell the two
 * apart.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryDailyResult")]
    public class SCLotteryDailyResult : Utils.msg_base {
        public SCLotteryDailyResult() {
        }

        private EDrawSection _section;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDrawSection section {
            get { return _section; }
            set { _section = value; }
        }

        /// <summary>
        /// Getter-only and created along with the object, so fill it with Add. Deserializing into a
        /// reused instance appends to whatever the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _itemSnList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"itemSnList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemSnList {
            get { return _itemSnList; }
        }

        public override int _msgid() { return 2702; }
    }
}
