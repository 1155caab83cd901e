/*
 * Defines a protobuf-serializable message with two required integers that reports message id 102;
 * the property and the getter and setter pair of each value share one backing field.
 */
namespace msg
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMsgACK")]
	public class SCMsgACK : Utils.msg_base
	{
		
		public SCMsgACK() {}
		
		/// <summary>
		/// Copies both values from target into this instance, so target must not be null.
		/// </summary>
		public void UpdateSCMsgACK(global::msg.SCMsgACK target)
		{
			_msgSeqCS = target.msgSeqCS;
			_msgIdCS = target.msgIdCS;
		}
        private int _msgSeqCS;
        private int _msgIdCS;

        /// <summary>
        /// Tag 1 is the wire field number; TwosComplement writes the int as a plain varint, so
        /// negative values take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgSeqCS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int msgSeqCS {
          get {
            return _msgSeqCS;
          }
          set {
            _msgSeqCS = value;
          }
        }
        public int getMsgSeqCS() {
            return _msgSeqCS;
        }
        public void setMsgSeqCS( int value) {
            _msgSeqCS = value;
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"msgIdCS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int msgIdCS {
          get {
            return _msgIdCS;
          }
          set {
            _msgIdCS = value;
          }
        }
        public int getMsgIdCS() {
            return _msgIdCS;
        }
        public void setMsgIdCS( int value) {
            _msgIdCS = value;
        }
        public override int _msgid() { return 102; }
    }
}
