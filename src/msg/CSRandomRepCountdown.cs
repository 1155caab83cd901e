/*
 * Message with one required boolean isStart at tag 1, reported as 5301.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepCountdown")]
    public class CSRandomRepCountdown : Utils.msg_base {
        public CSRandomRepCountdown() {
        }

        private bool _isStart;
        /// <summary>
        /// Because it is required, isStart = false is serialized as a varint 0 rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isStart {
            get { return _isStart; }
            set { _isStart = value; }
        }

        public override int _msgid() { return 5301; }
    }
}
