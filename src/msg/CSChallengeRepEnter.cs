/*
 * A protobuf-net message with two required ints, repSn under tag 1 and sn under tag 2. _msgid
 * returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepEnter")]
    public class CSChallengeRepEnter : Utils.msg_base {
        public CSChallengeRepEnter() {
        }

        private int _repSn;
        /// <summary>
        /// Both fields are required, so each is written even at 0. The receiving side matches them
        /// by tag number, so the numbers must not change.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        public override int _msgid() { return 5411; }
    }
}
