/*
 * Returns a required resultCode and an optional string id, and reports _msgid 3106.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCPickupItemMailResult")]
    public class SCPickupItemMailResult : Utils.msg_base {
        public SCPickupItemMailResult() {
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private string _id;
        /// <summary>
        /// An optional string, so id is null after decoding when the sender did not set it. Check
        /// it before dereferencing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        public override int _msgid() { return 3106; }
    }
}
