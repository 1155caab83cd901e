/*
 * Protobuf-net message with a required intensifyLv under tag 1 and an optional string itemId under
 * tag 2.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipIntensify")]
    public class SCEquipIntensify : Utils.msg_base {
        public SCEquipIntensify() {
        }

        /// <summary>
        /// This required int is always encoded, including zero, as a TwosComplement varint.
        /// </summary>
        private int _intensifyLv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"intensifyLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intensifyLv {
            get { return _intensifyLv; }
            set { _intensifyLv = value; }
        }

        /// <summary>
        /// The string is optional, so a null itemId is left out of the payload and is null again
        /// after decoding.
        /// </summary>
        private string _itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public override int _msgid() { return 1616; }
    }
}
