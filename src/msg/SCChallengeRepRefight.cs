/*
 * Protobuf-net message whose single required field, resultCode under tag 1, is encoded even when
 * it holds zero.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepRefight")]
    public class SCChallengeRepRefight : Utils.msg_base {
        public SCChallengeRepRefight() {
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public override int _msgid() { return 5420; }
    }
}
