/*
 * Carries one optional string, id, as protobuf field 1; _msgid returns 3108.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCReadMail")]
    public class SCReadMail : Utils.msg_base {
        public SCReadMail() {
        }

        private string _id;
        /// <summary>
        /// Optional: a null id is skipped on encode and stays null when the field is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        public override int _msgid() { return 3108; }
    }
}
