/*
 * A protobuf-net message that carries one int, index, under tag 1, and whose _msgid returns a
 * fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepBoxOpen")]
    public class CSChallengeRepBoxOpen : Utils.msg_base {
        public CSChallengeRepBoxOpen() {
        }

        private int _index;
        /// <summary>
        /// Because the field is required, protobuf-net writes index even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        public override int _msgid() { return 5405; }
    }
}
