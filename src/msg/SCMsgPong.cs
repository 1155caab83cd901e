/*
 * Defines an empty protobuf-serializable message that reports message id 1000 through the _msgid
 * override.
 */
namespace msg{
[System.Serializable, ProtoBuf.ProtoContract(Name = @"SCMsgPong")]
public class SCMsgPong : Utils.msg_base
{
		
		public SCMsgPong() {}
		
		public void UpdateSCMsgPong(global::msg.SCMsgPong target)
		{
		}
        public override int _msgid() { return 1000; }
    }
}
