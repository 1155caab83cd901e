/*
 * Pairs a horse serial with its score in a two-field protobuf message. Both fields are required,
 * so a score of 0 is still written, and a negative score costs ten bytes as a sign-extended
 * varint.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DHorseScore")]
    public class DHorseScore : Utils.msg_base {
        public DHorseScore() {
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        private int _score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score {
            get { return _score; }
            set { _score = value; }
        }
    }
}
