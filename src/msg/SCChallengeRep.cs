/*
 * Protobuf-net message holding one optional DChallengeRep under tag 1. When info is null the field
 * is left out of the payload, and after decoding a payload without tag 1 it stays null.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRep")]
    public class SCChallengeRep : Utils.msg_base {
        public SCChallengeRep() {
        }

        private DChallengeRep _info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DChallengeRep info {
            get { return _info; }
            set { _info = value; }
        }

        public override int _msgid() { return 5404; }
    }
}
