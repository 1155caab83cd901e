/*
 * Defines an empty protobuf-serializable message that reports message id 999 through the _msgid
 * override.
 */
namespace msg{
[System.Serializable, ProtoBuf.ProtoContract(Name = @"CSMsgPing")]
public class CSMsgPing : Utils.msg_base
{
		
		public CSMsgPing() {}
		
		public void UpdateCSMsgPing(global::msg.CSMsgPing target)
		{
		}
        public override int _msgid() { return 999; }
    }
}
