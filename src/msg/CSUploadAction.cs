/*
 * Message wrapping one optional DFrame as field 1, identified as 11009.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSUploadAction")]
    public class CSUploadAction : Utils.msg_base {
        public CSUploadAction() {
        }

        private DFrame _frame;
        /// <summary>
        /// A null frame is not serialized; the DFrame type governs how a present one is encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"frame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DFrame frame {
            get { return _frame; }
            set { _frame = value; }
        }

        public override int _msgid() { return 11009; }
    }
}
