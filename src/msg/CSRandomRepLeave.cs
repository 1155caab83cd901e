/*
 * Message with a single required boolean isSingle at tag 1, identified as 5309.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepLeave")]
    public class CSRandomRepLeave : Utils.msg_base {
        public CSRandomRepLeave() {
        }

        private bool _isSingle;
        /// <summary>
        /// Encoded like isSingle in CSRandomRepChangeRoom, but here it is the only field, so the
        /// body is always one tag byte and one value byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isSingle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSingle {
            get { return _isSingle; }
            set { _isSingle = value; }
        }

        public override int _msgid() { return 5309; }
    }
}
