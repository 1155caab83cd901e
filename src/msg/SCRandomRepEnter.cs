/*
 * Pairs a required 64-bit humanIdError with a required resultCode, and reports _msgid 5304.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepEnter")]
    public class SCRandomRepEnter : Utils.msg_base {
        public SCRandomRepEnter() {
        }

        private long _humanIdError;
        /// <summary>
        /// A required long, so even a zero humanIdError is written at tag 1. The class does not tie
        /// its value to resultCode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"humanIdError", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanIdError {
            get { return _humanIdError; }
            set { _humanIdError = value; }
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public override int _msgid() { return 5304; }
    }
}
