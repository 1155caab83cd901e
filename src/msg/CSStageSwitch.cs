/*
 * Message with one required integer stageSn at tag 1, sent as 1201.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSStageSwitch")]
    public class CSStageSwitch : Utils.msg_base {
        public CSStageSwitch() {
        }

        private int _stageSn;
        /// <summary>
        /// Required, so a zero stageSn is still serialized, and negative values take the ten-byte
        /// varint form.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stageSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageSn {
            get { return _stageSn; }
            set { _stageSn = value; }
        }

        public override int _msgid() { return 1201; }
    }
}
